#!/usr/bin/env bash
# Builds if needed and starts the desktop program, RalnoVel.TelriRex.exe, under Mono.
# Xvfb is used when there is no display. Arguments are handed on to the program.
# Settings it prepares (each can be set beforehand to point elsewhere):
#   TELRIREX_DATA        folder of the stand-in databases, one <name>.db per database name
#   MONO_REGISTRY_PATH   Mono's machine registry, where InstallPath (the exe's folder) is written
set -euo pipefail
cd "$(dirname "$0")"
exe=RalnoVel.TelriRex/bin/Debug/net48/RalnoVel.TelriRex.exe
if [ ! -f "$exe" ] || [ -n "$(find . -name '*.cs' -newer "$exe" -not -path './tests/*' -not -path '*/obj/*' -not -path '*/bin/*' -print -quit 2>/dev/null)" ]; then
  dotnet build TelriRex.sln -nologo -v:q -clp:NoSummary
fi
if [ ! -f "$exe" ]; then
  echo "run.sh: RalnoVel.TelriRex's Program.cs does not compile yet, so there is no RalnoVel.TelriRex.exe to start." >&2
  exit 1
fi
install=$(cd "$(dirname "$exe")" && pwd)
share="${XDG_DATA_HOME:-$HOME/.local/share}/TelriRex"
export TELRIREX_DATA="${TELRIREX_DATA:-$share/Data}"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$share/registry}"
export MONO_IOMAP=all
# Windows finds a program beside the exe (7za.exe); Mono's Process.Start looks in the current folder and PATH.
export PATH="$install:$PATH"
key="$MONO_REGISTRY_PATH/LocalMachine/software/teldalin software/telrirex"
mkdir -p "$key" "$TELRIREX_DATA"
printf '<values>\n<value name="InstallPath"\ntype="string">%s</value>\n</values>\n' "$install" > "$key/values.xml"
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1600x1000x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
