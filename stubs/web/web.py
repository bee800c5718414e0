#!/usr/bin/env python3
"""Stand-in for the web services that ComputerUtility and CommonUtility ask, reached as the http
proxy (http_proxy=http://127.0.0.1:8089). /cityjson answers as the public IP service does, with
the caller's address as "cip"; any other page is a small HTML page. Every answer has a Date header
with this machine's clock."""
import http.server
import json
import sys
from urllib.parse import urlparse


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        if urlparse(self.path).path == "/cityjson":
            body = "var returnCitySN = %s;" % json.dumps({"cip": self.client_address[0]})
            kind = "application/javascript"
        else:
            body = "<!DOCTYPE html><html><head><title>Stand-in</title></head><body>online</body></html>"
            kind = "text/html"
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8089), Handler).serve_forever()
