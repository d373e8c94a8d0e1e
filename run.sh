#!/usr/bin/env bash
# Builds if needed and starts the desktop program, RalnoVel.TelriRex.exe (folder 001), under Mono.
# Xvfb is used when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
exe=001_RalnoVelTelriRex/bin/Debug/net48/RalnoVel.TelriRex.exe
if [ ! -f "$exe" ] || [ -n "$(find . -name '*.cs' -newer "$exe" -not -path './tests/*' -print -quit 2>/dev/null)" ]; then
  dotnet build TelriRex.sln -nologo -v:q -clp:NoSummary
fi
if [ ! -f "$exe" ]; then
  echo "run.sh: 001's Program.cs does not compile yet, so there is no RalnoVel.TelriRex.exe to start." >&2
  exit 1
fi
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a mono "$exe" "$@"
fi
exec mono "$exe" "$@"
