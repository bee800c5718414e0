#!/usr/bin/env bash
# Installs what the library needs on this machine, then builds and starts the stand-ins in stubs/.
# Run it again at will: what is there already is left as it is.
set -e
cd "$(dirname "$0")"

need=""
for p in mono-complete libgdiplus; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
