#!/usr/bin/env bash
# Builds everything (the site into src/bin, the SQL Server stand-in) and runs all tests against the running site.
set -e
cd "$(dirname "$0")"
dotnet build src/ObriLin.Web.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
dotnet test tests/ObriLin.Tests/ObriLin.Tests.csproj -nologo "$@"
