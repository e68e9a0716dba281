#!/usr/bin/env bash
# Starts the game server stand-in, then the game (examples/Play) reading commands from standard input;
# stops the server when the game ends. The server's requests go to game-server.log, the game's own
# log (Debug.Log) to game.log.
set -euo pipefail
cd "$(dirname "$0")"
port="${GAME_SERVER_PORT:-5080}"
dotnet build -v q --nologo stubs/GameServer >&2
dotnet build -v q --nologo examples/Play >&2
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" > game-server.log &
server=$!
trap 'kill $server' EXIT
until (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.2; done
GAME_SERVER_URL="http://127.0.0.1:$port" dotnet examples/Play/bin/Debug/net10.0/Play.dll 2> game.log
