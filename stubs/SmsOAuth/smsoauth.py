#!/usr/bin/env python3
# Stand-in for the SMS gateways (smsbao, 1xinxicn, qixinsantong, aliyun) and the third-party sign-in providers
# (qzone, sina, taobao, renren, douban, tqq), none reachable from this machine. web.config SmsUrl and OAuthUrl point at it.
# SMS: each gateway's call is checked for an account, recorded as one JSON line {"gateway","mobile","content",...} in
# FOLDER/sms.log, and answered in the gateway's reply format: smsbao GET /smsbao/sms -> "0" (or an error code);
# 1xinxicn POST /1xinxicn/asmx/smsservice.aspx -> "0,id,0,count,0,提交成功"; qixinsantong GET /qixinsantong/sms.aspx ->
# <returnsms><returnstatus>Success</returnstatus>...; aliyun GET /aliyun/ (signed SendSms) -> {"Code":"OK",...}.
# OAuth 2.0: GET /<provider>/authorize?client_id=&redirect_uri=&state=[&login=NAME] redirects at once to redirect_uri with a
# one-time code (the user is NAME, "user" by default, as if he had signed in at the provider); POST /<provider>/access_token
# (client_id, client_secret, code) answers {"access_token"} or {"error","error_description"}; GET /<provider>/user?access_token=
# answers the user in the provider's field names, its id derived from provider and name.
# Usage: smsoauth.py PORT FOLDER   (start.sh starts it on 127.0.0.1:8096, folder .data/smsoauth/)
import hashlib, http.server, json, os, sys, urllib.parse, uuid

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]
os.makedirs(FOLDER, exist_ok=True)
codes, tokens = {}, {}
USER = {
    "qzone": lambda i, n: {"OpenId": i, "NickName": n},
    "sina": lambda i, n: {"id": i, "screen_name": n},
    "taobao": lambda i, n: {"taobao_user_id": i, "taobao_user_nick": n},
    "renren": lambda i, n: {"uid": i, "name": n},
    "douban": lambda i, n: {"douban_user_id": i, "douban_user_name": n},
    "tqq": lambda i, n: {"OpenId": i, "Name": n, "Nick": n},
}

def record(gateway, mobile, content, **extra):
    with open(os.path.join(FOLDER, "sms.log"), "a", encoding="utf-8") as f:
        f.write(json.dumps(dict(gateway=gateway, mobile=mobile, content=content, **extra), ensure_ascii=False) + "\n")

def user_id(provider, name):
    return hashlib.md5((provider + ":" + name).encode()).hexdigest()[:12]

class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, body, code=200, ctype="text/plain; charset=utf-8", location=None):
        data = body.encode() if isinstance(body, str) else json.dumps(body, ensure_ascii=False).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8" if not isinstance(body, str) else ctype)
        if location:
            self.send_header("Location", location)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def params(self):
        url = urllib.parse.urlparse(self.path)
        q = urllib.parse.parse_qs(url.query)
        if self.command == "POST":
            q.update(urllib.parse.parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()))
        return url.path.strip("/").split("/"), {k: v[0] for k, v in q.items()}

    def do_GET(self):
        self.route()

    def do_POST(self):
        self.route()

    def route(self):
        path, q = self.params()
        head = path[0]
        if head == "smsbao":
            if not q.get("u"):
                return self.answer("40")
            if not q.get("p"):
                return self.answer("30")
            if not all(m.isdigit() and len(m) == 11 for m in q.get("m", "").split(",")):
                return self.answer("51")
            record("smsbao", q["m"], q.get("c", ""), user=q["u"])
            return self.answer("0")
        if head == "1xinxicn":
            if not q.get("name") or not q.get("pwd"):
                return self.answer("1,用户名或密码错误")
            record("1xinxicn", q.get("mobile", ""), q.get("content", ""), user=q["name"], stime=q.get("stime", ""))
            return self.answer("0,%s,0,%d,0,提交成功" % (uuid.uuid4().hex[:16], len(q.get("mobile", "").split(","))))
        if head == "qixinsantong":
            if not q.get("account") or not q.get("password"):
                return self.answer("<?xml version=\"1.0\" encoding=\"utf-8\"?><returnsms><returnstatus>Faild</returnstatus><message>用户名或密码错误</message></returnsms>", ctype="text/xml; charset=utf-8")
            record("qixinsantong", q.get("mobile", ""), q.get("content", ""), user=q["account"], userid=q.get("userid", ""))
            return self.answer("<?xml version=\"1.0\" encoding=\"utf-8\"?><returnsms><returnstatus>Success</returnstatus><message>ok</message><taskID>%s</taskID><successCounts>%d</successCounts></returnsms>"
                               % (uuid.uuid4().hex[:12], len(q.get("mobile", "").split(","))), ctype="text/xml; charset=utf-8")
        if head == "aliyun":
            if not q.get("AccessKeyId") or not q.get("Signature"):
                return self.answer({"Code": "InvalidAccessKeyId.NotFound", "Message": "Specified access key is not found."})
            record("aliyun", q.get("PhoneNumbers", ""), json.loads(q.get("TemplateParam", "{}")).get("content", ""), user=q["AccessKeyId"])
            return self.answer({"Code": "OK", "Message": "OK", "BizId": uuid.uuid4().hex[:16], "RequestId": str(uuid.uuid4())})
        if head in USER and len(path) > 1:
            return self.oauth(head, path[1], q)
        self.answer("not found", 404)

    def oauth(self, provider, action, q):
        if action == "authorize":
            if not q.get("client_id") or not q.get("redirect_uri"):
                return self.answer("invalid_client", 400)
            code = uuid.uuid4().hex
            name = q.get("login") or "user"
            codes[code] = (provider, q["client_id"], name)
            back = {"code": code, "state": q.get("state", "")}
            if provider == "tqq":
                back.update(openid=user_id(provider, name), openkey=uuid.uuid4().hex)
            sep = "&" if "?" in q["redirect_uri"] else "?"
            return self.answer("", 302, location=q["redirect_uri"] + sep + urllib.parse.urlencode(back))
        if action == "access_token":
            grant = codes.pop(q.get("code", ""), None)
            if not grant or grant[0] != provider or grant[1] != q.get("client_id") or not q.get("client_secret"):
                return self.answer({"error": "invalid_grant", "error_description": "授权码无效"})
            token = uuid.uuid4().hex
            tokens[token] = (provider, grant[2])
            return self.answer({"access_token": token, "expires_in": 3600})
        if action == "user":
            owner = tokens.get(q.get("access_token", ""))
            if not owner or owner[0] != provider:
                return self.answer({"error": "invalid_token"}, 401)
            return self.answer(USER[provider](user_id(provider, owner[1]), owner[1]))
        self.answer("not found", 404)

    def log_message(self, *args):
        pass

http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
