#!/usr/bin/env python3
"""Stand-in for the photo site's photo-of-the-day pages and for the maker's update server, which
this machine can't reach. The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT),
so the addresses written in the program stay as they are: it answers by the request's path, whatever the host.

    python3 stubs/web.py PORT [--release TICKS] [--forced]

--release: ticks of the newest release; builds with lower ticks are offered the update (default 0: none).
--forced: the offered update is a forced one."""
import argparse
import html
import http.server
import struct
import zlib
from urllib.parse import parse_qs, urlsplit

BASE = "/photography/photo-of-the-day/"
# newest first: date, name, slug, whether the site lets it be used as wallpaper
PHOTOS = [
    ("April 10, 2012", "Market in Fes", "market-fes", True),
    ("April 9, 2012", "Mountain Lake", "mountain-lake", True),
    ("April 8, 2012", "Desert Fox", "desert-fox", False),
    ("April 7, 2012", "Coral Garden", "coral-garden", True),
    ("April 6, 2012", "Lighthouse at Dawn/Dusk", "lighthouse-dawn", True),
]
SLUGS = [photo[2] for photo in PHOTOS]


def png(width, height, slug):
    """A PNG of one colour, made from the photo's slug."""
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    crc = zlib.crc32(slug.encode())
    rows = (b"\0" + bytes((crc & 255, crc >> 8 & 255, crc >> 16 & 255)) * width) * height
    header = struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0)
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", header) + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b"")


def page(i, host):
    date, name, slug, wallpaper = PHOTOS[i]
    parts = [f'<div id="caption">\n<p class="publication_time">{date}</p>\n<h2>{html.escape(name)}</h2>\n</div>',
             f'<div class="primary_photo"><img alt="" src="/pod-images/{slug}.png" width="320" height="240"></div>']
    if wallpaper:
        parts.append(f'<div class="download_link"><a href="http://{host}/pod-images/{slug}-wallpaper.png">'
                     'Download Wallpaper (800 x 600 pixels)</a></div>')
    if i + 1 < len(PHOTOS):
        parts.append(f'<p class="prev first"><a href="{BASE}{SLUGS[i + 1]}/">&laquo; Previous</a></p>')
    if i > 0:
        parts.append(f'<p class="next"><a href="{BASE}{SLUGS[i - 1]}/">Next &raquo;</a></p>')
    return f"<html><body>\n{chr(10).join(parts)}\n</body></html>\n".encode()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        host = url.netloc or self.headers.get("Host", "")
        path, body, kind = url.path, None, "application/octet-stream"
        image = path[len("/pod-images/"):-len(".png")] if path.startswith("/pod-images/") and path.endswith(".png") else ""
        if path == BASE:
            body, kind = page(0, host), "text/html"
        elif path.startswith(BASE) and path[len(BASE):].strip("/") in SLUGS:
            body, kind = page(SLUGS.index(path[len(BASE):].strip("/")), host), "text/html"
        elif image in SLUGS:
            body, kind = png(320, 240, image), "image/png"
        elif image.endswith("-wallpaper") and image[:-len("-wallpaper")] in SLUGS:
            body, kind = png(800, 600, image[:-len("-wallpaper")]), "image/png"
        elif path == "/update":
            ticks = int(parse_qs(url.query).get("build", ["0"])[0])
            newer = ticks < args.release
            body = (f"True|{args.forced}|http://{host}/PoDSetup.exe" if newer else "False|False|").encode()
            kind = "text/plain"
        elif path == "/PoDSetup.exe":
            body = b"stand-in installer\n"
        elif path == "/UserGuide.pdf":
            body = b"stand-in user guide\n"
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *values):
        pass


parser = argparse.ArgumentParser()
parser.add_argument("port", type=int)
parser.add_argument("--release", type=int, default=0)
parser.add_argument("--forced", action="store_true")
args = parser.parse_args()
http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
