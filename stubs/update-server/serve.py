#!/usr/bin/env python3
"""Stand-in for MitaVik's update server: answers every GET, whatever its address, with the
version file it is given. Bound to 127.0.0.1; the program reaches it through http_proxy.

usage: serve.py VERSION_FILE [PORT]   (port 8080 when not given)
"""
import http.server
import sys


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        with open(sys.argv[1], "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
http.server.HTTPServer(("127.0.0.1", port), Handler).serve_forever()
