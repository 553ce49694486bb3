#!/usr/bin/env python3
# Stand-in for the game's online ranking server (HighScoreRally.php at www.rallyscores.example),
# a plain server for local runs and tests. The game reaches it as an HTTP proxy
# (http_proxy=http://127.0.0.1:PORT), so requests may carry an absolute URL.
# Rows are kept in memory only.  Usage: python3 ranking_server.py [PORT]   (default 8765)
import email.parser
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

rows = []  # dicts with name, score, circuito, coche, in upload order
lock = threading.Lock()


def time_key(score):  # "mm:ss:cc" -> hundredths of a second; unreadable times go last
    try:
        m, s, c = (int(p) for p in score.split(":"))
        return m * 6000 + s * 100 + c
    except ValueError:
        return float("inf")


def points_key(score):  # highest points first; unreadable points go last
    try:
        return -float(score)
    except ValueError:
        return float("inf")


def read_form(headers, body):
    ctype = headers.get("Content-Type", "")
    if ctype.startswith("multipart/form-data"):
        msg = email.parser.BytesParser().parsebytes(b"Content-Type: " + ctype.encode() + b"\r\n\r\n" + body)
        return {p.get_param("name", header="content-disposition"): p.get_payload(decode=True).decode("utf-8")
                for p in msg.get_payload()}
    return {k: v[0] for k, v in parse_qs(body.decode("utf-8"), keep_blank_values=True).items()}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if not urlsplit(self.path).path.endswith("HighScoreRally.php"):
            return self.reply(404, "not found")
        form = read_form(self.headers, self.rfile.read(int(self.headers.get("Content-Length", 0))))
        action = form.get("action")
        if action == "submit_highscore":
            if any(f not in form for f in ("name", "score", "circuito", "coche")):
                return self.reply(400, "missing field")
            with lock:
                rows.append({f: form[f] for f in ("name", "score", "circuito", "coche")})
            return self.reply(200, "OK")
        if action in ("show_highscore", "show_highscore_des"):
            key = time_key if action == "show_highscore" else points_key
            with lock:
                found = [r for r in rows if r["circuito"] == form.get("circuito", "")]
            found.sort(key=lambda r: key(r["score"]))
            return self.reply(200, "".join(f"{r['name']}</next>{r['score']}</next>{r['coche']}</next>" for r in found))
        return self.reply(400, "unknown action")

    def reply(self, code, text):
        data = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
