#!/usr/bin/env bash
# Starts the stand-in score server on 127.0.0.1 and the game beside it, with the game's web
# requests pointed at the server through http_proxy. The player's input is read from standard input.
set -eu
cd "$(dirname "$0")/.."
port="${SCORE_PORT:-5080}"
dotnet build Game.sln -v q -nologo >/dev/null
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll "$port" >&2 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
http_proxy="http://127.0.0.1:$port" dotnet example/bin/Debug/net10.0/Example.dll
