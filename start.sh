#!/usr/bin/env bash
# Starts (or stops) the site: the SQL Server stand-in, fastcgi-mono-server4 and nginx.
# The site answers on http://127.0.0.1:8080/ .  Usage: ./start.sh [start|stop]
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
stop() {
    for p in nginx mono sql smtp bbs pay kuaidi smsoauth weixin; do
        if [ -f "$RUN/$p.pid" ]; then kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true; rm -f "$RUN/$p.pid"; fi
    done
    sleep 1
}
case "${1:-start}" in
  stop) stop; exit 0 ;;
  start) ;;
  *) echo "usage: $0 [start|stop]"; exit 2 ;;
esac
stop
mkdir -p "$RUN" "$ROOT/.data/store" "$ROOT/.data/upgrade"
dotnet "$ROOT/stubs/SqlServer/bin/SqlServer.dll" --port 1433 --data "$ROOT/.data" > "$RUN/sql.log" 2>&1 &
echo $! > "$RUN/sql.pid"
python3 "$ROOT/stubs/Smtp/smtp.py" 2525 "$ROOT/.data/mail" > "$RUN/smtp.log" 2>&1 &
echo $! > "$RUN/smtp.pid"
python3 "$ROOT/stubs/Bbs/bbs.py" 8093 "$ROOT/.data/bbs" bbs-secret > "$RUN/bbs.log" 2>&1 &
echo $! > "$RUN/bbs.pid"
python3 "$ROOT/stubs/Pay/pay.py" 8094 "$ROOT/.data/pay" > "$RUN/pay.log" 2>&1 &
echo $! > "$RUN/pay.pid"
python3 "$ROOT/stubs/KuaiDi/kuaidi.py" 8095 "$ROOT/.data/kuaidi" > "$RUN/kuaidi.log" 2>&1 &
echo $! > "$RUN/kuaidi.pid"
python3 "$ROOT/stubs/SmsOAuth/smsoauth.py" 8096 "$ROOT/.data/smsoauth" > "$RUN/smsoauth.log" 2>&1 &
echo $! > "$RUN/smsoauth.pid"
python3 "$ROOT/stubs/WeiXin/weixin.py" 8097 "$ROOT/.data/weixin" > "$RUN/weixin.log" 2>&1 &
echo $! > "$RUN/weixin.pid"
MONO_IOMAP=all fastcgi-mono-server4 /socket=tcp:127.0.0.1:9000 /applications=/:"$ROOT/src" > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
nginx -p "$ROOT/" -c host/nginx.conf
for i in $(seq 1 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/install/Default.aspx || true)
    if [ "$code" != "000" ] && [ "$code" != "502" ]; then echo "site up on http://127.0.0.1:8080/"; exit 0; fi
    sleep 1
done
echo "site did not start; see $RUN/*.log"; exit 1
