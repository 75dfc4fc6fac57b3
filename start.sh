#!/usr/bin/env bash
# Starts the replacement server (stubs/FenvorioServer) and then the app pointed at it; the server stops when the
# app ends. `./start.sh --no-server` starts the app alone, its addresses still pointing at the absent server.
set -e
cd "$(dirname "$0")"
dotnet build FENVORIO.sln -nologo -v q > /dev/null
base=http://127.0.0.1:${FENVORIO_PORT:-5080}
if [ "$1" != "--no-server" ]; then
  dotnet stubs/FenvorioServer/bin/Debug/net10.0/FenvorioServer.dll --urls "$base" > /dev/null &
  trap "kill $!" EXIT
  until curl -s "$base/token" > /dev/null; do sleep 0.2; done
fi
export FENVORIO_MAIN_URL=$base/ FENVORIO_AUTOCOMPLETE_URL=$base/autocomplete FENVORIO_CONTENT_URL=$base/FENVORIO/
export FENVORIO_PLACE_URL=$base/findplacefromtext/json FENVORIO_DEVICE_LOCATION=${FENVORIO_DEVICE_LOCATION:-39.7817,-89.6501}
dotnet FENVORIO.iOS/bin/Debug/net10.0/FENVORIO.iOS.dll
