#!/usr/bin/env python3
"""Stand-in for the receipt printers, the devices behind the raw CUPS queues.

Run as `printer.py NAME=PORT ...`: it listens on 127.0.0.1:PORT for each printer and appends the
bytes of every job it receives to $PRINTER_OUT/NAME.prn (default /tmp/printers)."""
import os
import socketserver
import sys
import threading

OUT = os.environ.get("PRINTER_OUT", "/tmp/printers")


def serve(name, port):
    class Job(socketserver.BaseRequestHandler):
        def handle(self):
            data = b"".join(iter(lambda: self.request.recv(65536), b""))
            with open(os.path.join(OUT, name + ".prn"), "ab") as f:
                f.write(data)

    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer(("127.0.0.1", port), Job).serve_forever()


os.makedirs(OUT, exist_ok=True)
for arg in sys.argv[1:]:
    name, port = arg.split("=")
    threading.Thread(target=serve, args=(name, int(port))).start()
