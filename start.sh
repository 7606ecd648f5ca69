#!/usr/bin/env bash
# Starts the SQL Server stand-in on 127.0.0.1:1433 (unless something already listens there), then the program.
cd "$(dirname "$0")"
dotnet build -v q i_ImpAsExlNexo.slnx >/dev/null || exit 1
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    dotnet stubs/SqlSerwer/bin/Debug/net10.0/SqlSerwer.dll 1433 &
    sleep 2
fi
MONO_IOMAP=all exec mono i_ImpAsExlNexo/bin/Debug/net48/i_ImpAsExlNexo.exe
