#!/usr/bin/env python3
# Stand-in for an SMTP mail server (no mail can leave this machine).
# A small SMTP server: it accepts every mail (AUTH too, any password) and stores each one, as received,
# in FOLDER as <time>-<n>.eml, its envelope in the first lines (X-Mail-From:, X-Rcpt-To:).
# Usage: smtp.py PORT FOLDER   (start.sh starts it on 127.0.0.1:2525, folder .data/mail/)
import os, socketserver, sys, time, itertools

PORT, FOLDER = int(sys.argv[1]), sys.argv[2]
os.makedirs(FOLDER, exist_ok=True)
count = itertools.count(1)

class Smtp(socketserver.StreamRequestHandler):
    def say(self, line):
        self.wfile.write((line + "\r\n").encode())

    def handle(self):
        self.say("220 127.0.0.1 SMTP stand-in")
        sender, rcpts = "", []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            cmd = line.decode("utf-8", "replace").strip()
            verb = cmd[:4].upper()
            if verb in ("HELO", "EHLO"):
                self.say("250-127.0.0.1" if verb == "EHLO" else "250 127.0.0.1")
                if verb == "EHLO":
                    self.say("250 AUTH LOGIN PLAIN")
            elif verb == "AUTH":
                if cmd.upper().startswith("AUTH LOGIN"):
                    if len(cmd.split()) == 2:
                        self.say("334 VXNlcm5hbWU6"); self.rfile.readline()
                    self.say("334 UGFzc3dvcmQ6"); self.rfile.readline()
                self.say("235 Authentication successful")
            elif verb == "MAIL":
                sender, rcpts = cmd.split(":", 1)[1].strip(), []
                self.say("250 OK")
            elif verb == "RCPT":
                rcpts.append(cmd.split(":", 1)[1].strip())
                self.say("250 OK")
            elif verb == "DATA":
                self.say("354 End data with <CR><LF>.<CR><LF>")
                data = []
                for raw in iter(self.rfile.readline, b""):
                    if raw in (b".\r\n", b".\n"):
                        break
                    data.append(raw[1:] if raw.startswith(b"..") else raw)
                name = os.path.join(FOLDER, "%d-%d.eml" % (time.time() * 1000, next(count)))
                with open(name, "wb") as f:
                    f.write(("X-Mail-From: %s\r\nX-Rcpt-To: %s\r\n" % (sender, ", ".join(rcpts))).encode())
                    f.write(b"".join(data))
                self.say("250 OK stored")
            elif verb == "QUIT":
                self.say("221 Bye")
                return
            else:
                self.say("250 OK")

class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True

Server(("127.0.0.1", PORT), Smtp).serve_forever()
