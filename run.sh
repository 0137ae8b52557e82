#!/bin/bash
# Starts the site: PostgreSQL (in place of SQL Server), the build, fastcgi-mono-server4 and nginx on 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
service postgresql start
if [ -z "$(runuser -u postgres -- psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'cq'")" ]; then
  runuser -u postgres -- psql -c "CREATE ROLE cq LOGIN PASSWORD 'cq'" -c "CREATE DATABASE cq OWNER cq"
  PGPASSWORD=cq psql -h 127.0.0.1 -U cq -d cq -f db/schema.sql
fi
dotnet build src/CQScheduler
trap 'kill $(jobs -p)' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src/CQScheduler" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf &
wait
