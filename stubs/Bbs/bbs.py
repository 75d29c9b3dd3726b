#!/usr/bin/env python3
# Stand-in for the forum (Discuz!NT) the member sync talks to (no forum runs on this machine).
# A small HTTP server with the forum's REST API calls users.register and users.changePassword.
# users.register: a POST to /services/restserver.aspx with method, api_key, call_id, the member's user_name, password (password_format md5 or plain), email and sig
# (the MD5 of the other parameters as "name=value", sorted by name, followed by the secret). A good call stores the
# member as FOLDER/<user_name>.txt and answers <users_register_response>uid</users_register_response>; a bad sig or
# a name already there answers an <error_response> with the forum's error code. users.changePassword (user_name,
# original_password and new_password as MD5) stores the new MD5 when the original matches the member's password.
# Usage: bbs.py PORT FOLDER SECRET   (start.sh starts it on 127.0.0.1:8093, folder .data/bbs/, secret "bbs-secret")
import hashlib, http.server, os, sys, urllib.parse

PORT, FOLDER, SECRET = int(sys.argv[1]), sys.argv[2], sys.argv[3]
os.makedirs(FOLDER, exist_ok=True)

class Forum(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()
        p = {k: v[0] for k, v in urllib.parse.parse_qs(body, keep_blank_values=True).items()}
        sig = hashlib.md5(("".join(k + "=" + p[k] for k in sorted(p) if k != "sig") + SECRET).encode()).hexdigest()
        if p.get("sig") != sig:
            answer = "<error_response><error_code>104</error_code><error_msg>Incorrect signature</error_msg></error_response>"
        elif p.get("method") == "users.changePassword":
            path = os.path.join(FOLDER, os.path.basename(p.get("user_name", "")) + ".txt")
            lines = open(path).read().splitlines() if os.path.exists(path) else []
            stored = dict(l.split("=", 1) for l in lines)
            if "password" not in stored or p.get("original_password") not in (stored["password"], hashlib.md5(stored["password"].encode()).hexdigest()):
                answer = "<error_response><error_code>100</error_code><error_msg>Incorrect password</error_msg></error_response>"
            else:
                with open(path, "w") as f:
                    stored.update(password=p.get("new_password", ""), password_format="md5")
                    f.write("\n".join(k + "=" + v for k, v in stored.items()) + "\n")
                answer = "<users_changePassword_response>1</users_changePassword_response>"
        elif p.get("method") != "users.register":
            answer = "<error_response><error_code>3</error_code><error_msg>Unknown method</error_msg></error_response>"
        else:
            name = os.path.basename(p.get("user_name", ""))
            path = os.path.join(FOLDER, name + ".txt")
            if not name or os.path.exists(path):
                answer = "<error_response><error_code>10</error_code><error_msg>User name exists</error_msg></error_response>"
            else:
                with open(path, "w") as f:
                    f.write("\n".join(k + "=" + p[k] for k in ("user_name", "email", "password", "password_format") if k in p) + "\n")
                answer = "<users_register_response>%d</users_register_response>" % len(os.listdir(FOLDER))
        data = ('<?xml version="1.0" encoding="utf-8"?>' + answer).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass

http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Forum).serve_forever()
