-- Prosody config for the chat stand-in: chat.conference.example on 127.0.0.1, in-band registration,
-- plain auth without TLS, one shared roster group, messages kept for offline accounts. Folder for data, log and pid: $PROSODY_DATA.
local data = ENV_PROSODY_DATA or "prosody-data"
data_path = data
pidfile = data .. "/prosody.pid"
log = { info = data .. "/prosody.log" }
certificates = data .. "/certs"
run_as_root = true
interfaces = { "127.0.0.1" }
c2s_ports = { tonumber(ENV_PROSODY_PORT) or 5222 }
modules_enabled = { "roster", "saslauth", "register", "disco", "ping", "groups", "offline" }
modules_disabled = { "s2s", "s2s_auth_certs" }
c2s_require_encryption = false
allow_unencrypted_plain_auth = true
allow_registration = true
authentication = "internal_plain"
-- A "[+Name]" group is public: every account sees the JIDs listed under it, with subscription both.
groups_file = ENV_PROSODY_GROUPS or "groups.txt"

VirtualHost "chat.conference.example"
