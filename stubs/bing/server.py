#!/usr/bin/env python3
"""Stand-in for the image server's picture of the day, for running and testing on this machine.

Usage: server.py PORT FOLDER [--no-hd]

Serves the image files of FOLDER on 127.0.0.1:PORT. The image of market M is the newest image
file in FOLDER/M when that subfolder has one, else the newest in FOLDER. It answers:
  /HPImageArchive.aspx?...&setmkt=M  {"images":[{"url": U, "hsh": H}]}, or {"images":[]}
  /hpwp/H?...                        the file whose hash is H (404 for all with --no-hd)
  U = /img/H/NAME                    the same file, the low-quality url
Each request is printed on a line.
"""
import hashlib, json, mimetypes, os, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, urlsplit

IMAGE_TYPES = (".jpg", ".jpeg", ".png", ".bmp", ".gif")


def images(folder):
    if not os.path.isdir(folder):
        return []
    return [os.path.join(folder, n) for n in os.listdir(folder)
            if n.lower().endswith(IMAGE_TYPES) and os.path.isfile(os.path.join(folder, n))]


def digest(path):
    with open(path, "rb") as f:
        return hashlib.md5(f.read()).hexdigest()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        parts = url.path.strip("/").split("/")
        if parts[0] == "HPImageArchive.aspx":
            market = parse_qs(url.query).get("setmkt", [""])[0]
            files = images(os.path.join(ROOT, market)) if market else []
            files = files or images(ROOT)
            listed = []
            if files:
                newest = max(files, key=os.path.getmtime)
                h = digest(newest)
                listed.append({"url": "/img/%s/%s" % (h, quote(os.path.basename(newest))), "hsh": h})
            self.send(200, json.dumps({"images": listed}).encode(), "application/json")
        elif parts[0] == "hpwp" and len(parts) == 2 and not NO_HD:
            self.send_file(parts[1])
        elif parts[0] == "img" and len(parts) == 3:
            self.send_file(parts[1])
        else:
            self.send(404, b"not found", "text/plain")

    def send_file(self, h):
        folders = [ROOT] + [os.path.join(ROOT, d) for d in os.listdir(ROOT)]
        for path in (p for d in folders for p in images(d)):
            if digest(path) == h:
                with open(path, "rb") as f:
                    return self.send(200, f.read(), mimetypes.guess_type(path)[0] or "application/octet-stream")
        self.send(404, b"not found", "text/plain")

    def send(self, status, body, content_type):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        print("%s %s" % (self.command, self.path), flush=True)


if __name__ == "__main__":
    PORT, ROOT = int(sys.argv[1]), sys.argv[2]
    NO_HD = "--no-hd" in sys.argv[3:]
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
