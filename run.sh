#!/usr/bin/env bash
# Builds what is missing and starts Velratec under Mono (under xvfb-run when there is no display).
set -euo pipefail
cd "$(dirname "$0")"
# the calendar's font (Arial) is Nimbus Sans here, of fonts-urw-base35
if ! command -v mono >/dev/null || { [ -z "${DISPLAY:-}" ] && ! command -v xvfb-run >/dev/null; } || ! fc-list 2>/dev/null | grep -q "Nimbus Sans"; then
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth libgdiplus fonts-urw-base35 >/dev/null
fi
dotnet build TomShane.Velratec/Velratec.csproj -nologo -v q -clp:NoSummary
exe=TomShane.Velratec/bin/Debug/Velratec.exe
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$exe" "$@"
else
	exec xvfb-run -a mono "$exe" "$@"
fi
