#!/usr/bin/env bash
# Starts the chat server (prosody) in the background with stubs/prosody/prosody.cfg.lua and waits until it answers.
# Settings: PROSODY_DATA (data, log and pid folder), PROSODY_PORT (default 5222), PROSODY_GROUPS (groups file).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
export PROSODY_DATA="${PROSODY_DATA:-${TMPDIR:-/tmp}/jaldania-prosody}"
port="${PROSODY_PORT:-5222}"
mkdir -p "$PROSODY_DATA/certs"
nohup prosody -F --config "$here/prosody.cfg.lua" >"$PROSODY_DATA/prosody.out" 2>&1 &
pid=$!
for _ in $(seq 1 100); do
	if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
		echo "prosody is listening on 127.0.0.1:$port (pid $pid, data $PROSODY_DATA)"
		exit 0
	fi
	kill -0 "$pid" 2>/dev/null || break
	sleep 0.1
done
echo "prosody did not start; see $PROSODY_DATA/prosody.out and $PROSODY_DATA/prosody.log" >&2
cat "$PROSODY_DATA/prosody.out" >&2 || true
exit 1
