#!/usr/bin/env python3
# Stands in for the game's remote config server (plain stand-in). It answers every GET with the JSON of
# config.json, also the absolute-URL GETs a client sends when its http_proxy points here.
# Usage: python3 stubs/RemoteConfigServer/server.py [PORT] [FILE]   (defaults 8765, config.json beside this script)
import http.server, os, sys

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
FILE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "config.json")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        with open(FILE, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
