#!/usr/bin/env bash
# Builds every project, brings up the stand-ins in stubs/ with a temporary HOME, and runs the
# tests under Xvfb. Exits non-zero when anything fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -c Release -nologo -v q
export NUGET_PACKAGES=${NUGET_PACKAGES:-$HOME/.nuget/packages}
export HOME=$(mktemp -d)
source stubs/up.sh
trap stubs_down EXIT
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --no-build -c Release -nologo
