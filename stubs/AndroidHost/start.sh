#!/bin/bash
# Starts the conference service stand-in on a free loopback port, then the app under the Android
# host stand-in with http_proxy pointing at it. Usage: start.sh [app folder] (default: a new one;
# give the same folder again for a second start of the same device).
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
echo "app folder: $home" >&2
HOME="$home" http_proxy="http://127.0.0.1:$port" dotnet "$root/stubs/AndroidHost/bin/Debug/net10.0/AndroidHost.dll"
