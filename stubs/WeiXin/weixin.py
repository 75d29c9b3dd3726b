#!/usr/bin/env python3
# Stand-in for WeChat's servers (the official account API api.weixin.qq.com, web authorisation open.weixin.qq.com and
# WeChat Pay's api.mch.weixin.qq.com), which are not reachable from this machine; web.config WeiXinApi points at it.
# GET  /cgi-bin/token?appid=&secret=         an access_token for any non-empty appid and secret (errcode 40013 otherwise)
# POST /cgi-bin/menu/create?access_token=    keeps the menu (JSON) as FOLDER/menu.json;  GET /cgi-bin/menu/get answers it
# POST /cgi-bin/message/custom/send          appends the message to FOLDER/messages.txt
# GET  /login?user=NAME                      the WeChat user of this browser (a cookie), as if signed in to WeChat's app
# GET  /connect/oauth2/authorize?redirect_uri=&state=   sends the browser back to redirect_uri with a one-time code and the
#                                            state; the user is the cookie's (or "wxuser"); his openid is "o" + md5(name)[:20]
# GET  /sns/oauth2/access_token?code=        the token and openid for a code issued here (errcode 40029 "invalid code" otherwise)
# GET  /sns/userinfo, /cgi-bin/user/info?openid=   the user's openid and nickname (and, from sns/userinfo, a head image address)
# POST /pay/unifiedorder (XML)               keeps the order as FOLDER/pay/<out_trade_no>.json, unpaid; answers a prepay_id
# GET  /status?out_trade_no=                 "unpaid" or "paid"
# GET  /pay?out_trade_no=&key=               only a test's own call: marks the order paid and posts WeChat Pay's result
#                                            notification (XML, signed with the merchant key) to the order's notify_url
# Usage: weixin.py PORT FOLDER   (start.sh starts it on 127.0.0.1:8097, folder .data/weixin/)
import hashlib, http.cookies, http.server, json, os, sys, urllib.parse, urllib.request, uuid
import xml.etree.ElementTree as ET

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]
os.makedirs(os.path.join(FOLDER, "pay"), exist_ok=True)
codes, tokens = {}, {}

def openid(name):
    return "o" + hashlib.md5(name.encode()).hexdigest()[:20]

def order_path(no):
    return os.path.join(FOLDER, "pay", os.path.basename(no) + ".json")

def sign(p, key):
    s = "&".join(k + "=" + p[k] for k in sorted(p) if k != "sign" and p[k] != "")
    return hashlib.md5((s + "&key=" + key).encode()).hexdigest().upper()

class WeiXin(http.server.BaseHTTPRequestHandler):
    def answer(self, body, code=200, ctype="application/json", headers=()):
        data = (body if isinstance(body, str) else json.dumps(body, ensure_ascii=False)).encode()
        self.send_response(code)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        for h in headers:
            self.send_header(*h)
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urllib.parse.urlparse(self.path)
        q = {k: v[0] for k, v in urllib.parse.parse_qs(url.query, keep_blank_values=True).items()}
        if url.path == "/cgi-bin/token":
            if not q.get("appid") or not q.get("secret"):
                return self.answer({"errcode": 40013, "errmsg": "invalid appid"})
            return self.answer({"access_token": "T" + uuid.uuid4().hex, "expires_in": 7200})
        if url.path == "/cgi-bin/menu/get":
            p = os.path.join(FOLDER, "menu.json")
            return self.answer('{"menu":%s}' % open(p).read() if os.path.exists(p) else {"errcode": 46003, "errmsg": "menu no exist"})
        if url.path == "/login":
            return self.answer({"user": q.get("user", "")}, headers=[("Set-Cookie", "wxuser=%s; Path=/" % urllib.parse.quote(q.get("user", "")))])
        if url.path == "/connect/oauth2/authorize":
            cookie = http.cookies.SimpleCookie(self.headers.get("Cookie", ""))
            name = urllib.parse.unquote(cookie["wxuser"].value) if "wxuser" in cookie else "wxuser"
            code = uuid.uuid4().hex
            codes[code] = name
            back = q.get("redirect_uri", "")
            back += ("&" if "?" in back else "?") + urllib.parse.urlencode({"code": code, "state": q.get("state", "")})
            return self.answer("", 302, "text/html", [("Location", back)])
        if url.path == "/sns/oauth2/access_token":
            name = codes.pop(q.get("code", ""), None)
            if name is None:
                return self.answer({"errcode": 40029, "errmsg": "invalid code"})
            token = "A" + uuid.uuid4().hex
            tokens[token] = name
            return self.answer({"access_token": token, "expires_in": 7200, "openid": openid(name), "scope": "snsapi_userinfo"})
        if url.path == "/sns/userinfo":
            name = tokens.get(q.get("access_token", ""))
            if name is None or openid(name) != q.get("openid"):
                return self.answer({"errcode": 40001, "errmsg": "invalid credential"})
            return self.answer({"openid": openid(name), "nickname": name, "headimgurl": "http://wx.qlogo.cn/mmopen/%s/0" % openid(name)})
        if url.path == "/cgi-bin/user/info":
            return self.answer({"openid": q.get("openid", ""), "nickname": "wx" + q.get("openid", "")[-6:], "headimgurl": ""})
        if not os.path.exists(order_path(q.get("out_trade_no", ""))):
            return self.answer("no such order", 404, "text/plain")
        rec = json.load(open(order_path(q["out_trade_no"])))
        if url.path == "/status":
            return self.answer(rec["status"], ctype="text/plain")
        if url.path != "/pay":
            return self.answer("bad request", 400, "text/plain")
        rec["status"] = "paid"
        json.dump(rec, open(order_path(q["out_trade_no"]), "w"))
        o = rec["order"]
        r = {"return_code": "SUCCESS", "result_code": "SUCCESS", "appid": o.get("appid", ""), "mch_id": o.get("mch_id", ""),
             "openid": o.get("openid", ""), "out_trade_no": o["out_trade_no"], "transaction_id": "42" + uuid.uuid4().hex[:26],
             "total_fee": o.get("total_fee", ""), "attach": o.get("attach", ""), "nonce_str": uuid.uuid4().hex, "trade_type": "JSAPI"}
        r["sign"] = sign(r, q.get("key", ""))
        xml = "<xml>" + "".join("<%s><![CDATA[%s]]></%s>" % (k, v, k) for k, v in r.items()) + "</xml>"
        try:
            reply = urllib.request.urlopen(urllib.request.Request(o["notify_url"], xml.encode(), {"Content-Type": "text/xml"}), timeout=60).read().decode()
        except Exception as e:
            reply = "notify failed: %s" % e
        self.answer(reply, ctype="text/plain")

    def do_POST(self):
        url = urllib.parse.urlparse(self.path)
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        if url.path == "/cgi-bin/menu/create":
            try:
                menu = json.loads(body)
            except ValueError:
                return self.answer({"errcode": 40018, "errmsg": "invalid button name size"})
            if not menu.get("button"):
                return self.answer({"errcode": 40017, "errmsg": "invalid button type"})
            with open(os.path.join(FOLDER, "menu.json"), "w") as f:
                json.dump(menu, f, ensure_ascii=False)
            return self.answer({"errcode": 0, "errmsg": "ok"})
        if url.path == "/cgi-bin/message/custom/send":
            with open(os.path.join(FOLDER, "messages.txt"), "a") as f:
                f.write(body + "\n")
            return self.answer({"errcode": 0, "errmsg": "ok"})
        if url.path == "/pay/unifiedorder":
            o = {e.tag: e.text or "" for e in ET.fromstring(body)}
            if not o.get("out_trade_no"):
                return self.answer("<xml><return_code>FAIL</return_code><return_msg>out_trade_no</return_msg></xml>", ctype="text/xml")
            json.dump({"order": o, "status": "unpaid"}, open(order_path(o["out_trade_no"]), "w"))
            return self.answer("<xml><return_code>SUCCESS</return_code><result_code>SUCCESS</result_code><prepay_id>wx%s</prepay_id></xml>" % uuid.uuid4().hex, ctype="text/xml")
        self.answer("bad request", 400, "text/plain")

    def log_message(self, *args):
        pass

http.server.ThreadingHTTPServer(("127.0.0.1", PORT), WeiXin).serve_forever()
