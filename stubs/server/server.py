#!/usr/bin/env python3
"""Stand-in for the device-list server and the update host, bound to 127.0.0.1.
GET /api/g?u=USER&p=PWD&g=SN answers from data.json: code 0 with the gateway's devices,
1 for an unknown user or wrong password, 2 for an unknown gateway.
Requests for http://updates.example/... (sent here as a proxy) get files from the folder WWW
(stubs/start fills it from www/ and the built updater stand-in).
Usage: server.py PORT WWW"""
import json, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
WWW = os.path.abspath(sys.argv[2])


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.hostname == "updates.example":
            path = os.path.normpath(os.path.join(WWW, url.path.lstrip("/")))
            if path.startswith(WWW) and os.path.isfile(path):
                return self.answer(200, open(path, "rb").read(), "application/octet-stream")
            return self.answer(404, b"not found", "text/plain")
        if url.path != "/api/g":
            return self.answer(404, b"not found", "text/plain")
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        data = json.load(open(os.path.join(HERE, "data.json"), encoding="utf-8"))
        user, gateway = query.get("u", ""), query.get("g", "")
        if data["users"].get(user) is None or data["users"][user] != query.get("p"):
            resp = {"code": 1, "data": None}
        elif gateway not in data["gateways"]:
            resp = {"code": 2, "data": None}
        else:
            resp = {"code": 0, "data": {"gateway": gateway, "device": data["gateways"][gateway]}}
        self.answer(200, json.dumps(resp, ensure_ascii=False).encode(), "application/json; charset=utf-8")

    def answer(self, status, body, kind):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
