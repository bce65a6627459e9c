#!/usr/bin/env bash
# Starts the host example with a part: ./run.sh <part folder> [--auto] [key=value ...] [@file ...]
# Builds nothing (run ./build.sh first). Under xvfb-run when there is no display.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
part=${1:?usage: ./run.sh <part folder> [--auto] [key=value ...] [@file ...]}
shift
[ -d "$part" ] || part="$here/$part"
cmd=(mono "$here/stubs/Host/bin/Debug/Host.exe" "$part" "$@")
if [ -z "${DISPLAY:-}" ]; then cmd=(xvfb-run -a "${cmd[@]}"); fi
MONO_IOMAP=all exec "${cmd[@]}"
