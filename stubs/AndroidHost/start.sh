#!/bin/bash
# Starts the conference service stand-in on a free loopback port, then the app under the Android
# host stand-in with http_proxy and https_proxy pointing at it and SSL_CERT_FILE at its certificate.
# Usage: start.sh [app folder] (default: a new one; give the same folder again for a second start
# of the same device).
set -euo pipefail
root=$(cd "$(dirname "$0")/../.." && pwd)
dotnet build -v q -nologo -clp:ErrorsOnly "$root/stubs/AndroidHost" >&2
dotnet build -v q -nologo -clp:ErrorsOnly "$root/stubs/ConferenceService" >&2
home=${1:-$(mktemp -d)}
mkdir -p "$home" && home=$(cd "$home" && pwd)
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet "$root/stubs/ConferenceService/bin/Debug/net10.0/ConferenceService.dll" "$root/stubs/ConferenceService/data" "$port" >/dev/null 2>&1 &
service=$!
trap 'kill $service' EXIT
until (echo > "/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
# Chat: unless XMPP_CONNECT_PORT names a running server, prosody is started on a free port with its
# accounts in <app folder>/chat-server, and stopped with the app.
if [ -z "${XMPP_CONNECT_PORT:-}" ]; then
	export XMPP_CONNECT_PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
	export PROSODY_DATA="$home/chat-server"
	PROSODY_PORT=$XMPP_CONNECT_PORT bash "$root/stubs/prosody/start.sh" >&2
	trap 'kill $service $(cat "$PROSODY_DATA/prosody.pid")' EXIT
	echo "chat server: 127.0.0.1:$XMPP_CONNECT_PORT (a second device joins it with XMPP_CONNECT_PORT=$XMPP_CONNECT_PORT)" >&2
fi
export XMPP_CONNECT_HOST=${XMPP_CONNECT_HOST:-127.0.0.1}
echo "app folder: $home" >&2
HOME="$home" http_proxy="http://127.0.0.1:$port" https_proxy="http://127.0.0.1:$port" \
	SSL_CERT_FILE="$root/stubs/ConferenceService/cert.pem" dotnet "$root/stubs/AndroidHost/bin/Debug/net10.0/AndroidHost.dll"
