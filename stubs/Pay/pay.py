#!/usr/bin/env python3
# Stand-in for the online payment platform (Alipay's gateway, for its direct payment /alipay/ and its escrow trade /alipaydanbao/;
# no payment platform is reachable from this machine).
# POST /<platform>/gateway.do takes the form the shop's payment page posts (out_trade_no, total_fee, return_url, notify_url,
# extra_common_param, sign...) and keeps it as FOLDER/<out_trade_no>.json, unpaid; it answers a page saying the order is unpaid.
# GET /<platform>/gateway.do?service=notify_verify&notify_id=... answers "true" only for a notify_id this stand-in issued.
# GET /status?out_trade_no=... answers "unpaid" or "paid".
# Only a test's own call marks an order paid: GET /pay?out_trade_no=...&key=... (key: the merchant's MD5 key, which the
# real platform knows) signs the result as Alipay does (MD5 of the sorted "name=value&..." followed by the key), posts it to
# the notify_url and answers the return_url with the same parameters (where the platform sends the buyer's browser back):
# trade_status TRADE_SUCCESS, or WAIT_SELLER_SEND_GOODS for an escrow trade (create_partner_trade_by_buyer), and the order's
# total_fee, price, extra_common_param and body echoed.
# Usage: pay.py PORT FOLDER   (start.sh starts it on 127.0.0.1:8094, folder .data/pay/; web.config PayGateway points at it)
import hashlib, http.server, json, os, sys, urllib.parse, urllib.request, uuid

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]
os.makedirs(FOLDER, exist_ok=True)

def path(no):
    return os.path.join(FOLDER, os.path.basename(no) + ".json")

def sign(p, key):
    s = "&".join(k + "=" + p[k] for k in sorted(p) if k not in ("sign", "sign_type") and p[k] != "")
    return hashlib.md5((s + key).encode()).hexdigest()

class Pay(http.server.BaseHTTPRequestHandler):
    def answer(self, text, code=200):
        data = text.encode()
        self.send_response(code)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        p = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        no = p.get("out_trade_no", "")
        if not self.path.endswith("/gateway.do") or not no:
            return self.answer("bad request", 400)
        with open(path(no), "w") as f:
            json.dump({"order": p, "status": "unpaid"}, f)
        self.answer("<html><body>订单 %s 金额 %s：未付款</body></html>" % (no, p.get("total_fee", "")))

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        q = {k: v[0] for k, v in urllib.parse.parse_qs(url.query, keep_blank_values=True).items()}
        if url.path.endswith("/gateway.do") and q.get("service") == "notify_verify":
            ids = [json.load(open(os.path.join(FOLDER, f))).get("notify_id") for f in os.listdir(FOLDER)]
            return self.answer("true" if q.get("notify_id") and q.get("notify_id") in ids else "false")
        if not os.path.exists(path(q.get("out_trade_no", ""))):
            return self.answer("no such order", 404)
        with open(path(q["out_trade_no"])) as f:
            rec = json.load(f)
        if url.path == "/status":
            return self.answer(rec["status"])
        if url.path != "/pay":
            return self.answer("bad request", 400)
        o = rec["order"]
        rec["status"], rec["notify_id"] = "paid", uuid.uuid4().hex
        with open(path(q["out_trade_no"]), "w") as f:
            json.dump(rec, f)
        escrow = o.get("service") == "create_partner_trade_by_buyer"
        r = {"is_success": "T", "out_trade_no": o["out_trade_no"], "trade_no": "2026" + uuid.uuid4().hex[:12], "subject": o.get("subject", ""),
             "buyer_email": "buyer@pay.test", "trade_status": "WAIT_SELLER_SEND_GOODS" if escrow else "TRADE_SUCCESS",
             "notify_id": rec["notify_id"], "sign_type": "MD5"}
        for k in ("total_fee", "price", "extra_common_param", "body"):
            if k in o:
                r[k] = o[k]
        r["sign"] = sign(r, q.get("key", ""))
        try:
            urllib.request.urlopen(o["notify_url"], urllib.parse.urlencode(r).encode(), timeout=30).read()
        except Exception as e:
            print("notify failed:", e, flush=True)
        self.answer(o["return_url"] + "?" + urllib.parse.urlencode(r))

    def log_message(self, *args):
        pass

http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Pay).serve_forever()
