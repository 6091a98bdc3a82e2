#!/usr/bin/env bash
# Buduje przykład, uruchamia zastępczy serwer WSModuly na folderze example/serwer,
# uruchamia program przykładowy i zatrzymuje serwer, gdy program się skończy
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build -nologo -v q
cp example/ModulPrzyklad/bin/Debug/net48/ModulPrzyklad.dll example/serwer/
mono stubs/WSModuly/bin/Debug/net48/WSModuly.exe example/serwer &
trap "kill $!" EXIT
until (exec 3<>/dev/tcp/127.0.0.1/50500) 2>/dev/null; do sleep 0.2; done
MONO_IOMAP=all mono example/Host/bin/Debug/net48/Host.exe
