#!/usr/bin/env bash
# Starts (or restarts with "restart", stops with "stop") a private Prosody for the XMPP tests,
# with its data, pid and log under $PROSODY_DIR, and registers the accounts the tests use.
set -e
export PROSODY_DIR="${PROSODY_DIR:-/tmp/backend-prosody}" XMPP_PORT="${XMPP_PORT:-15222}"
cfg="$(cd "$(dirname "$0")" && pwd)/prosody.cfg.lua"
mkdir -p "$PROSODY_DIR/data"
running() { [ -f "$PROSODY_DIR/prosody.pid" ] && kill -0 "$(cat "$PROSODY_DIR/prosody.pid" 2>/dev/null)" 2>/dev/null; }
if [ "$1" = stop ] || [ "$1" = restart ]; then
  if running; then
    kill "$(cat "$PROSODY_DIR/prosody.pid")"
    for _ in $(seq 50); do running || break; sleep 0.1; done
  fi
  [ "$1" = stop ] && exit 0
fi
if [ ! -f "$PROSODY_DIR/localhost.key" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -keyout "$PROSODY_DIR/localhost.key" -out "$PROSODY_DIR/localhost.crt" 2>/dev/null
fi
for account in "test:test" "cyteren.xmpp.uci:cyteren.xmpp.uci"; do
  prosodyctl --config "$cfg" register "${account%%:*}" localhost "${account#*:}" >/dev/null
done
running || prosody --config "$cfg" -D
for _ in $(seq 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$XMPP_PORT") 2>/dev/null && exit 0
  sleep 0.1
done
echo "prosody did not start; see $PROSODY_DIR/prosody.log" >&2
exit 1
