#!/usr/bin/env bash
# Starts the stand-ins: the XMPP server (xmpp/start-prosody.sh), with the UCP server stand-in's logins
# registered as XMPP accounts, then the UCP server stand-in (ucpserver/, built when its sources or
# libraries changed) in the foreground, its console open for "ring <login> <fromNumber> [<toNumber>]"
# and "quit". Arguments go to the stand-in (another configuration file).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
bash "$here/xmpp/start-prosody.sh"
export PROSODY_DIR="${PROSODY_DIR:-/tmp/backend-prosody}"
sed -n 's/^account\.\([^=]*\)=\(.*\)$/\1 \2/p' "$here/ucpserver/ucpserver.properties" | while read -r login password; do
  prosodyctl --config "$here/xmpp/prosody.cfg.lua" register "$login" localhost "$password" >/dev/null
done
exe="$here/ucpserver/bin/Debug/net48/ucpserver.exe"
if [ ! -f "$exe" ] || [ -n "$(find "$here" "$here/../004_decyterencom" "$here/../005_decyterenintegrationuciv21" \
    \( -name bin -o -name obj \) -prune -o -newer "$exe" -type f -print -quit)" ]; then
  dotnet build "$here/ucpserver/ucpserver.csproj" -nologo -v q
fi
exec mono "$exe" "$@"
