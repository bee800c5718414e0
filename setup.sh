#!/usr/bin/env bash
# Installs what the library needs on this machine, then builds and starts the stand-ins in stubs/.
# Run it again at will: what is there already is left as it is.
set -e
cd "$(dirname "$0")"

need=""
for p in mono-complete libgdiplus cups libcups2-dev gcc fonts-wqy-microhei; do
    dpkg-query -W -f '${Status}' "$p" 2>/dev/null | grep -q "ok installed" || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

# The Win32 DLLs: one native stand-in, raw printing through CUPS.
[ stubs/win32/libwin32stub.so -nt stubs/win32/win32.c ] ||
    gcc -shared -fPIC -o stubs/win32/libwin32stub.so stubs/win32/win32.c -lcups

wait_for_port() {
    until (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; do sleep 0.2; done
}

# The printers: CUPS raw queues whose devices are the printer stand-in's ports.
lpstat -r | grep -q "is running" || cupsd </dev/null >/dev/null 2>&1
until lpstat -r | grep -q "is running"; do sleep 0.2; done
pgrep -f stubs/printer/printer.py >/dev/null ||
    { setsid python3 stubs/printer/printer.py Receipt58=9101 Kitchen80=9102 </dev/null >/dev/null 2>&1 & }
wait_for_port 9101
wait_for_port 9102
for q in Receipt58=9101 Kitchen80=9102; do
    lpstat -p "${q%=*}" >/dev/null 2>&1 ||
        lpadmin -p "${q%=*}" -E -v "socket://127.0.0.1:${q#*=}" -m raw
done

# The web services, reached through http_proxy=http://127.0.0.1:8089.
pgrep -f stubs/web/web.py >/dev/null ||
    { setsid python3 stubs/web/web.py 8089 </dev/null >/dev/null 2>&1 & }
wait_for_port 8089
