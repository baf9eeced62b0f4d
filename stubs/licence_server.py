#!/usr/bin/env python3
"""Stand-in for the licence and account server that DPSAuth talks to (a sign-in service that is
not rebuilt here). It listens on 127.0.0.1 and refuses every request in the form DPSAuth reads:
a JSON reply {"success": false, "message": ...}. Nothing is ever activated through it.

Usage: python3 stubs/licence_server.py PORT
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

MESSAGES = {
    "/user/login": "The email or password is not valid.",
    "/subscription/status": "No subscription was found for this account.",
    "/activation/get": "Not authorised.",
    "/activation/post": "Not authorised.",
    "/license/activate": "The license key is not valid.",
    "/license/deactivate": "The license key is not valid.",
    "/oauth/token": "The email or password is not valid.",
    "/user/name": "Not authorised.",
}


class RefusingHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.rfile.read(length)
        message = MESSAGES.get(self.path, "Unknown request.")
        self.reply(403, {"success": False, "message": message})

    def do_GET(self):
        self.reply(403, {"success": False, "message": "Not authorised."})

    def reply(self, status, body):
        data = json.dumps(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), RefusingHandler).serve_forever()
