-- Prosody configuration for the XMPP tests: loopback only, port 15222, self-signed certificate,
-- SASL PLAIN over TLS and the legacy jabber:iq:auth login over plain TCP. start-prosody.sh sets
-- PROSODY_DIR (run folder) and XMPP_PORT.
local dir = ENV_PROSODY_DIR or "/tmp/backend-prosody"

run_as_root = true
pidfile = dir .. "/prosody.pid"
data_path = dir .. "/data"
log = { info = dir .. "/prosody.log" }

interfaces = { "127.0.0.1" }
local_interfaces = { "127.0.0.1" }
c2s_ports = { tonumber(ENV_XMPP_PORT or "15222") }
c2s_direct_tls_ports = {}

modules_enabled = { "roster", "saslauth", "tls", "legacyauth", "disco", "ping", "posix" }
modules_disabled = { "s2s", "offline", "c2s_direct_tls" }

c2s_require_encryption = false
allow_unencrypted_plain_auth = true
authentication = "internal_plain"
storage = "internal"
certificates = dir

VirtualHost "localhost"
