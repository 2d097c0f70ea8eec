#!/usr/bin/env bash
# Starts the program with the stand-ins in stubs/: builds when needed, runs it with mono on the
# current DISPLAY (under xvfb-run when there is none), and stops the stand-ins when it closes.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src/VideoGetter.csproj -c Release -nologo -v q
source stubs/up.sh
trap stubs_down EXIT
echo "Stand-in accounts ($SITES_ACCOUNTS):"; cat "$SITES_ACCOUNTS"
echo "Video ids served (from $SITES_MEDIA):"; ls "$SITES_MEDIA" | sed 's/\.[^.]*$//'
if [ -n "${DISPLAY:-}" ]; then
  mono src/bin/Release/net48/VideoGetter.exe
else
  xvfb-run -a -s "-screen 0 1280x1024x24" mono src/bin/Release/net48/VideoGetter.exe
fi
