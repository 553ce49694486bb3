#!/usr/bin/env bash
# Starts the ranking server stand-in on this machine, then the game, whose web requests reach it
# through the standard proxy setting. Commands are read from standard input. The saved game (the
# PlayerPrefs) is kept in example/partida_guardada.txt between runs.
cd "$(dirname "$0")/.."
port=${PORT:-8765}
python3 stubs/ranking_server.py "$port" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 0.3
http_proxy=http://127.0.0.1:$port dotnet run --project example/Host.csproj -- example/partida_guardada.txt
