#!/usr/bin/env bash
# Builds UID02804B, makes App_Data's database from db/*.sql when it is missing, and serves the
# screen: fastcgi-mono-server4 on 127.0.0.1:9000 behind nginx on 127.0.0.1:${PORT:-8080}.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
dotnet build src/UID02804B.csproj -nologo -v quiet
mkdir -p App_Data
[ -f App_Data/UID02804B.db ] || cat db/schema.sql db/seed.sql | sqlite3 App_Data/UID02804B.db
mkdir -p /tmp/uid02804b-nginx
sed -e "s|@ROOT@|$ROOT|" -e "s|@PORT@|${PORT:-8080}|" nginx.conf > /tmp/uid02804b-nginx/nginx.conf
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:9000 &
MONO_PID=$!
trap 'kill $MONO_PID 2>/dev/null' EXIT
echo "Open http://127.0.0.1:${PORT:-8080}/UID02804B.ashx?ZZLiveBlock=DEMO"
nginx -p /tmp/uid02804b-nginx -c /tmp/uid02804b-nginx/nginx.conf
