# Brings up the stand-ins (sourced by start.sh and test.sh, after the build): builds the native
# library, makes a local CA and trusts it for Mono, makes sample clips when the media folder is
# empty, starts the stand-in sites server and exports what the program needs. stubs_down stops it.
REPO=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
STANDIN=${STANDIN:-$HOME/.stand-ins}
export SITES_PORT=${SITES_PORT:-18080}
export SITES_MEDIA=${SITES_MEDIA:-$STANDIN/media}
export SITES_STATE=$STANDIN/state SITES_CA_CERT=$STANDIN/ca.crt SITES_CA_KEY=$STANDIN/ca.key
export SITES_ACCOUNTS=${SITES_ACCOUNTS:-$STANDIN/accounts.json}
export UPDATE_VERSION=${UPDATE_VERSION:-1.0.0.0}
mkdir -p "$SITES_MEDIA" "$SITES_STATE"

missing=$(for p in mono-complete ffmpeg xvfb gcc openssl fonts-ipafont-gothic; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

[ "$REPO/stubs/native/libwininet.so" -nt "$REPO/stubs/native/win32.c" ] ||
  gcc -shared -fPIC -O2 -o "$REPO/stubs/native/libwininet.so" "$REPO/stubs/native/win32.c"
if [ ! -f "$SITES_CA_CERT" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$SITES_CA_KEY" -out "$SITES_CA_CERT" -days 365 \
    -subj "/CN=Stand-in sites CA" 2>/dev/null
fi
cert-sync --quiet --user "$SITES_CA_CERT" >/dev/null
[ -f "$SITES_ACCOUNTS" ] || cat > "$SITES_ACCOUNTS" <<'EOF'
{"niconico": {"user@example.com": "nicopass"},
 "fc2": {"free@example.com": {"password": "fc2free", "paid": false},
         "paid@example.com": {"password": "fc2paid", "paid": true}}}
EOF
"$REPO/stubs/sites/make-media.sh" "$SITES_MEDIA"

python3 "$REPO/stubs/sites/server.py" > "$STANDIN/server.log" 2>&1 &
SITES_PID=$!
for _ in $(seq 100); do (echo > "/dev/tcp/127.0.0.1/$SITES_PORT") 2>/dev/null && break; sleep 0.1; done
stubs_down() { kill "$SITES_PID" 2>/dev/null; wait "$SITES_PID" 2>/dev/null || true; }

export MONO_IOMAP=all
export LD_PRELOAD=$REPO/stubs/native/libwininet.so LD_LIBRARY_PATH=$REPO/stubs/native
export PATH=$REPO/stubs/bin:$PATH
export http_proxy=http://127.0.0.1:$SITES_PORT
export https_proxy=$http_proxy HTTP_PROXY=$http_proxy HTTPS_PROXY=$http_proxy
