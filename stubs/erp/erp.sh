#!/usr/bin/env bash
# La base de datos del ERP en esta máquina, en lugar del ERP de Dalrazo: PostgreSQL 15 de Debian con el esquema
# del módulo (src/Repositorios/Esquema.sql) y los pocos datos maestros que tendría el ERP.
# Se ejecuta como root; crea la base de datos de nuevo cada vez, con el rol y la base que nombra la configuración del host.
set -euo pipefail
cd "$(dirname "$0")/../.."

if [ ! -d /etc/postgresql/15/main ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql-15
fi
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start

conexion=$(grep -o '"Erp": *"[^"]*"' stubs/Dalrazo.Api.Host/appsettings.json | cut -d'"' -f4)
valor() { tr ';' '\n' <<<"$conexion" | sed -n "s/^$1=//p"; }
servidor=$(valor Host) puerto=$(valor Port) base=$(valor Database) usuario=$(valor Username) clave=$(valor Password)

export PGOPTIONS='-c client_min_messages=warning'
administra() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
administra -c "DROP DATABASE IF EXISTS $base WITH (FORCE)"
administra -c "DROP ROLE IF EXISTS $usuario"
administra -c "CREATE ROLE $usuario LOGIN PASSWORD '$clave'"
administra -c "CREATE DATABASE $base OWNER $usuario"

export PGPASSWORD=$clave
psql -q -v ON_ERROR_STOP=1 -h "$servidor" -p "$puerto" -U "$usuario" -d "$base" -f src/Repositorios/Esquema.sql
psql -q -v ON_ERROR_STOP=1 -h "$servidor" -p "$puerto" -U "$usuario" -d "$base" <<'SQL'
INSERT INTO empresa (empgrupo_cod, emp_cod, emp_nom) VALUES ('GRUPO', 'EMP1', 'Empresa de pruebas');
INSERT INTO contactip (contactip_cod, descrip) VALUES ('COMERCIAL', 'Contacto comercial'), ('FACTURACION', 'Contacto de facturación');
SQL
echo "ERP: base de datos $base preparada en $servidor:$puerto"
