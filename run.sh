#!/usr/bin/env bash
# ./run.sh test              builds the library and runs its tests
# ./run.sh example [ARGS…]   starts the example module, handing ARGS on to it
# Each installs what the machine lacks, starts MariaDB and the SQL Server stand-in on 127.0.0.1 where they are not
# running, loads db/schema.sql, writes the connection files into $temp, and stops only what it started.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
command=${1:-}
shift || true

state=$root/.run
if [ "$command" = test ]; then
    # The tests have databases, ports and a temp folder of their own.
    state=$state/test
    MARIADB_PORT=${MARIADB_PORT:-3307}
    TDS_PORT=${TDS_PORT:-1434}
fi
MARIADB_PORT=${MARIADB_PORT:-3306}
TDS_PORT=${TDS_PORT:-1433}
socket=$state/mariadb.sock
export temp=${temp:-$state/temp}
export MONO_IOMAP=all
mkdir -p "$state" "$temp"

started=()
stop_started() { for pid in "${started[@]}"; do kill "$pid" 2>/dev/null || true; done; }
trap stop_started EXIT

install() {
    local missing=()
    for package in mono-devel libgdiplus xvfb xauth mariadb-server; do
        dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
    done
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
    fi
}

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

wait_for() {
    for _ in $(seq 120); do listening "$1" && return 0; sleep 0.5; done
    echo "nothing listens on 127.0.0.1:$1" >&2
    return 1
}

start_services() {
    if ! listening "$MARIADB_PORT"; then
        [ -d "$state/mariadb/mysql" ] || mariadb-install-db --user=root --datadir="$state/mariadb" >/dev/null 2>&1
        mariadbd --user=root --datadir="$state/mariadb" --socket="$socket" --port="$MARIADB_PORT" \
            --bind-address=127.0.0.1 --skip-name-resolve >"$state/mariadb.log" 2>&1 &
        started+=($!)
        wait_for "$MARIADB_PORT"
    fi
    mariadb --socket="$socket" -uroot <db/schema.sql
    mariadb --socket="$socket" -uroot -e "CREATE USER IF NOT EXISTS vemis IDENTIFIED BY 'vemis';
        GRANT ALL ON VEMIS_Launcher.* TO vemis; GRANT ALL ON VEMIS_Student.* TO vemis;"
    if ! listening "$TDS_PORT"; then
        dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll "$TDS_PORT" "$MARIADB_PORT" >"$state/sqlserver.log" 2>&1 &
        started+=($!)
        wait_for "$TDS_PORT"
    fi
    for database in VEMIS_Launcher VEMIS_Student; do
        printf 'Data Source=127.0.0.1,%s;Initial Catalog=%s;User ID=vemis;Password=vemis;Encrypt=false' \
            "$TDS_PORT" "$database" >"$temp/Con_$database.obj"
    done
}

build() {
    dotnet build -c Release -v q --nologo stubs/SqlServer/SqlServer.csproj >/dev/null
    dotnet build -c Release -v q --nologo "$1" >/dev/null
}

case "$command" in
    test)
        install
        build tests/Tests.csproj
        start_services
        runner=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
        xvfb-run -a mono "$runner" tests/bin/Release/net48/Tests.dll -parallel none -noappdomain
        ;;
    example)
        install
        build example/Example.csproj
        start_services
        if [ -n "${DISPLAY:-}" ]; then
            mono example/bin/Release/net48/Example.exe "$@"
        else
            xvfb-run -a mono example/bin/Release/net48/Example.exe "$@"
        fi
        ;;
    *)
        echo "usage: $0 test | example [ARGS...]" >&2
        exit 2
        ;;
esac
