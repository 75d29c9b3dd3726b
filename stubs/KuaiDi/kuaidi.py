#!/usr/bin/env python3
# Stand-in for the express tracking service (kuaidi100's API; not reachable from this machine).
# GET /?id=KEY&com=CODE&nu=NUMBER answers as the service does: {"status":"1","message":"ok","data":[{"time":"","context":""}...]}
# (newest first) from the records it holds for that company and number, FOLDER/<com>_<nu>.txt, one "time|context" a line;
# with no record it answers {"status":"0","message":"..."}.
# Usage: kuaidi.py PORT FOLDER   (start.sh starts it on 127.0.0.1:8095, folder .data/kuaidi/; web.config KuaiDiUrl points at it)
import http.server, json, os, sys, urllib.parse

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]
os.makedirs(FOLDER, exist_ok=True)

class KuaiDi(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        q = {k: v[0] for k, v in urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query).items()}
        name = os.path.join(FOLDER, os.path.basename(q.get("com", "") + "_" + q.get("nu", "")) + ".txt")
        if os.path.exists(name):
            with open(name, encoding="utf-8") as f:
                rows = [l.rstrip("\n").split("|", 1) for l in f if "|" in l]
            result = {"status": "1", "message": "ok", "data": [{"time": t, "context": c} for t, c in reversed(rows)]}
        else:
            result = {"status": "0", "message": "没有该单号的物流记录"}
        data = json.dumps(result, ensure_ascii=False).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass

http.server.HTTPServer(("127.0.0.1", PORT), KuaiDi).serve_forever()
