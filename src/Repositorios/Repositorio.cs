using System;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Dalrazo.CasosDeUso.Modelos;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Base de los repositorios: sentencias SQL en la conexión y la transacción de la unidad de trabajo.
    /// Las filas van a PostgreSQL como JSON, que <c>jsonb_populate_record</c> convierte a los tipos de las columnas.
    /// </summary>
    public abstract class Repositorio
    {
        #region Variables

        /// <summary>
        /// Las propiedades se escriben con la primera letra en minúscula: «Fpago_cod» da la columna «fpago_cod».
        /// </summary>
        private static readonly JsonSerializerOptions opcionesJson = new(JsonSerializerDefaults.Web);

        private readonly IUnidadDeTrabajo unidadDeTrabajo;

        #endregion

        #region Constructores

        protected Repositorio(IUnidadDeTrabajo p_unidadDeTrabajo) => unidadDeTrabajo = p_unidadDeTrabajo;

        #endregion

        #region Metodos

        /// <summary>
        /// Ejecuta la sentencia, con un parámetro @nombre por cada propiedad de <paramref name="p_parametros"/>, y devuelve el primer valor leído o null.
        /// </summary>
        protected object Consulta(string p_sql, params object[] p_parametros)
        {
            using DbCommand l_comando = unidadDeTrabajo.Conexion.CreateCommand();
            l_comando.Transaction = unidadDeTrabajo.Transaccion;
            l_comando.CommandText = p_sql;
            foreach (object l_parametros in p_parametros)
            {
                foreach (PropertyInfo l_propiedad in l_parametros.GetType().GetProperties())
                {
                    DbParameter l_parametro = l_comando.CreateParameter();
                    l_parametro.ParameterName = l_propiedad.Name;
                    l_parametro.Value = l_propiedad.GetValue(l_parametros) ?? DBNull.Value;
                    l_comando.Parameters.Add(l_parametro);
                }
            }
            object l_valor = l_comando.ExecuteScalar();

            return l_valor is DBNull ? null : l_valor;
        }

        /// <summary>
        /// Indica si la consulta devuelve alguna fila.
        /// </summary>
        protected bool Existe(string p_sql, params object[] p_parametros) => (bool)Consulta($"SELECT EXISTS ({p_sql})", p_parametros);

        /// <summary>
        /// Inserta una fila con las columnas de las propiedades de <paramref name="p_partes"/>; las demás columnas quedan nulas.
        /// </summary>
        protected void Inserta(string p_tabla, params object[] p_partes)
            => Consulta($"INSERT INTO {p_tabla} SELECT * FROM jsonb_populate_record(NULL::{p_tabla}, CAST(@fila AS jsonb))",
                        new { fila = Fila(p_partes).ToJsonString() });

        /// <summary>
        /// Pone los valores de <paramref name="p_cambios"/> en la fila que tiene las claves de <paramref name="p_claves"/>.
        /// </summary>
        protected void Actualiza(string p_tabla, JsonObject p_cambios, params object[] p_claves)
        {
            if (p_cambios.Count == 0)
            {
                return;
            }

            string l_filtro = string.Join(" AND ", Fila(p_claves).Select(p_clave => $"t.{p_clave.Key} = r.{p_clave.Key}"));
            string l_columnas = string.Join(", ", p_cambios.Select(p_cambio => $"{p_cambio.Key} = r.{p_cambio.Key}"));

            Consulta($"UPDATE {p_tabla} t SET {l_columnas} FROM jsonb_populate_record(NULL::{p_tabla}, CAST(@fila AS jsonb)) r WHERE {l_filtro}",
                     new { fila = Fila([.. p_claves, p_cambios]).ToJsonString() });
        }

        /// <summary>
        /// Guarda el código de Salesforce de un registro nuevo, para que la siguiente verificación lo vea usado.
        /// </summary>
        protected void GuardaCodigoSf(string p_empgrupo_cod, string p_emp_cod, string p_tabla, string p_sf_cod)
        {
            if (p_sf_cod != null)
            {
                Inserta("sfcodigo", new { empgrupo_cod = p_empgrupo_cod, emp_cod = p_emp_cod, tabla = p_tabla, sf_cod = p_sf_cod });
            }
        }

        /// <summary>
        /// Une en un objeto JSON las propiedades de las partes de una fila.
        /// </summary>
        private static JsonObject Fila(object[] p_partes)
        {
            JsonObject l_fila = new();
            foreach (object l_parte in p_partes)
            {
                foreach ((string l_columna, JsonNode l_valor) in JsonSerializer.SerializeToNode(l_parte, opcionesJson).AsObject())
                {
                    l_fila[l_columna] = l_valor?.DeepClone();
                }
            }

            return l_fila;
        }

        #endregion
    }
}
