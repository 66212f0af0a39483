#!/usr/bin/env bash
# Starts the real Parse server (npm parse-server, see package.json) that the game's uploads go to:
# PostgreSQL from Debian's packages (installed when missing), then parse-server on
# 127.0.0.1:1337 at /parse in the background. Stop it with: kill "$(cat stubs/parse-server.pid)"
set -euo pipefail
cd "$(dirname "$0")"
compgen -G '/usr/lib/postgresql/*/bin/postgres' > /dev/null || { apt-get update && apt-get install -y postgresql; }
# A server that was killed leaves its socket's lock file, which may name a process that lives on.
[[ $(pg_lsclusters -h) == *online* ]] || rm -f /var/run/postgresql/.s.PGSQL.*.lock
service postgresql start
runuser -u postgres -- createuser parse 2> /dev/null || true
echo "ALTER ROLE parse PASSWORD :'password'" | runuser -u postgres -- psql -q -v password=parse
runuser -u postgres -- createdb -O parse parse 2> /dev/null || true
npm ci --no-audit --no-fund
node_modules/.bin/parse-server --appId "${PARSE_APPLICATION_ID:-saucers}" --masterKey "$(od -An -N16 -tx1 /dev/urandom | tr -d ' \n')" \
  --databaseURI postgres://parse:parse@127.0.0.1:5432/parse --host 127.0.0.1 --port 1337 --mountPath /parse \
  --allowClientClassCreation true > parse-server.log 2>&1 &
echo $! > parse-server.pid
for i in $(seq 60); do curl -sf http://127.0.0.1:1337/parse/health > /dev/null && exit 0; sleep 1; done
cat parse-server.log
exit 1
