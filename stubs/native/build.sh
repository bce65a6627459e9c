#!/usr/bin/env bash
# Builds the native driver stand-in drvstub.c once, then makes bin/<NAME>.w32 with its defaults
# file bin/<NAME>.txt beside it for every defaults/<NAME>.txt.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -O2 -Wall -o bin/drvstub.so drvstub.c -ldl
gcc -shared -fPIC -O2 -Wall -o bin/libuser32.so user32.c
for f in defaults/*.txt; do
  name=$(basename "$f" .txt)
  cp bin/drvstub.so "bin/$name.w32"
  cp "$f" "bin/$name.txt"
done
