#!/usr/bin/env python3
# Stand-in for the online text-to-speech service that 百度语音合成 calls at
# http://tsn.baidu.com/text2audio (it can't be reached here). The program's App.config sends its web
# requests through this stand-in as an HTTP proxy on 127.0.0.1. It reads tex (URL-decoded), spd, pit,
# vol, per, aue and tok, and synthesises tex with espeak-ng's Mandarin voice into WAV (aue=6), speed,
# pitch and volume following spd, pit and vol (0-15, 5 is normal). Empty tex, no tok or another aue
# gets a short JSON error body.
# Usage: python3 stubs/语音合成/语音合成.py [port]   (default 7128, as in App.config)
import json, subprocess, sys, tempfile, os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

FEMALE = {"0", "4", "5", "103", "110", "111"}


def number(query, name):
    try:
        return max(0, min(15, int(query.get(name, ["5"])[0])))
    except ValueError:
        return 5


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query, keep_blank_values=True)
        if url.path != "/text2audio":
            return self.answer(404, {"err_no": 404, "err_msg": "no such path"})
        text = query.get("tex", [""])[0].strip()
        if not query.get("tok", [""])[0]:
            return self.answer(200, {"err_no": 502, "err_msg": "access token missing"})
        if not text:
            return self.answer(200, {"err_no": 501, "err_msg": "tex is empty"})
        if query.get("aue", ["6"])[0] != "6":
            return self.answer(200, {"err_no": 501, "err_msg": "only aue=6 (wav) is served"})
        voice = "cmn+" + ("f3" if query.get("per", ["0"])[0] in FEMALE else "m3")
        with tempfile.TemporaryDirectory() as folder:
            wav = os.path.join(folder, "out.wav")
            subprocess.run(["espeak-ng", "-v", voice, "-s", str(100 + number(query, "spd") * 15),
                            "-p", str(min(99, number(query, "pit") * 10)),
                            "-a", str(min(200, number(query, "vol") * 20)), "-w", wav, text], check=True)
            with open(wav, "rb") as f:
                data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "audio/wav")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, format, *args):
        print(self.address_string(), format % args, flush=True)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 7128
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("语音合成 (stand-in) listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
