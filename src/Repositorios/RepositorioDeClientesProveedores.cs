/*
 * Stores clients and suppliers in one table, ggclipr, where each subclass fixes the clipr letter
 * used by the existence check and by the row it inserts. Every statement goes through the base
 * Repositorio helpers, which run it on the unit of work's connection and transaction. ParcheJson
 * checks each patch against a fixed field list and turns it into column changes. An address is a
 * rsocdir row under the record's business name, linked to one type through ggcliprdir, and
 * IRepositorioDeRsocial creates and patches those rows.
 */
using System;
using System.Collections.Generic;
using Dalrazo.Api.Salesforce.Abstracciones.Repositorios;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Salesforce.Repositorios
{
    /// <summary>
    /// Lo común a clientes y proveedores: la tabla ggclipr (con su tipo en clipr), sus contactos y sus direcciones.
    /// </summary>
    public abstract class RepositorioDeClientesProveedores : Repositorio, IRepositorioDeClientesProveedores
    {
        #region Variables

        /// <summary>
        /// Only these paths can be patched; any other path makes ParcheJson.Cambios throw
        /// ParametrosIncorrectosException. Key columns such as empgrupo_cod, ggclipr_cod, clipr,
        /// emp_cod, rsocial_cod and sf_ggclipr are not in the list, so a patch cannot change them.
        /// </summary>
        private static readonly string[] camposClienteProveedor =
        [
            "ggclipr_nom", "web", "portes_pd", "albval_sn", "detaliva_sn", "tipfactalb", "gvfacnivel_cod", "n_copfactu", "n_copfaccli", "f_alta", "f_baja",
            "ncodprove", "ggmenvio_cod", "ggvehiculo_cod", "monedas_cod", "ggestado_cod", "central_cod", "gatariftip_def", "idiomas_cod", "gvagente_cod",
            "ggclipr_fac", "gaunitip_pr", "factutipo_cod", "ggalbtip_cod", "ggfacagrup_cod", "modo_firma_fact", "rsoccondi", "ggcliclasi", "ggcliprobs",
        ];

        /// <summary>
        /// contactip_cod and nombre are left out because, with group and code, they form the filter
        /// in ActualizaContacto.
        /// </summary>
        private static readonly string[] camposContacto = ["sf_cod", "telefonos", "telefax", "e_mail", "comentario", "telefmovil", "rsocdir_cod", "rsoccontacla"];

        /// <summary>
        /// Filter shared by ActualizaDireccion and EliminaDireccion, so their parameter objects
        /// must supply empgrupo_cod, ggclipr_cod and tipo.
        /// </summary>
        private const string filtroDireccion = "empgrupo_cod = @empgrupo_cod AND ggclipr_cod = @ggclipr_cod AND tipo = @tipo";

        /// <summary>
        /// CreaDireccion and ActualizaDireccion hand the rsocdir rows to it, while EliminaDireccion
        /// deletes from rsocdir directly.
        /// </summary>
        private readonly IRepositorioDeRsocial repositorioDeRsocial;

        /// <summary>
        /// C = cliente, P = proveedor.
        /// </summary>
        private readonly string clipr;

        #endregion

        #region Constructores

        /// <summary>
        /// p_clipr is a filter in ExisteClienteProveedor and a column value in Crea, so the
        /// subclass must pass the letter the table uses for its kind.
        /// </summary>
        protected RepositorioDeClientesProveedores(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeRsocial p_repositorioDeRsocial, string p_clipr)
            : base(p_unidadDeTrabajo)
        {
            repositorioDeRsocial = p_repositorioDeRsocial;
            clipr = p_clipr;
        }

        #endregion

        #region Verificaciones

        /// <summary>
        /// Indica si existe el cliente o proveedor (según el tipo de este repositorio).
        /// </summary>
        protected bool ExisteClienteProveedor(string p_empgrupo_cod, int p_ggclipr_cod)
            => Existe("SELECT 1 FROM ggclipr WHERE empgrupo_cod = @empgrupo_cod AND ggclipr_cod = @ggclipr_cod AND clipr = @clipr",
                      new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, clipr });

        protected bool ExisteTipoDeContacto(string p_contactip_cod)
            => Existe("SELECT 1 FROM contactip WHERE contactip_cod = @contactip_cod", new { contactip_cod = p_contactip_cod });

        /// <summary>
        /// Same key that ActualizaContacto and EliminaContacto filter on; when this is false, those
        /// calls change no row.
        /// </summary>
        protected bool ExisteContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre)
            => Existe("SELECT 1 FROM rsoccontac WHERE empgrupo_cod = @empgrupo_cod AND ggclipr_cod = @ggclipr_cod AND contactip_cod = @contactip_cod AND nombre = @nombre",
                      new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, contactip_cod = p_contactip_cod, nombre = p_nombre });

        #endregion

        #region Clientes y proveedores

        /// <summary>
        /// Crea la razón social si no existe y el cliente o proveedor con el siguiente código del grupo de empresas; guarda su código de Salesforce.
        /// </summary>
        protected int Crea(string p_empgrupo_cod, string p_emp_cod, string p_sf_ggclipr, string p_ggclipr_nom, string p_rsocial_cod, string p_web, string p_portes_pd,
                           string p_albval_sn, string p_detaliva_sn, int p_tipfactalb, int p_gvfacnivel_cod, int? p_n_copfactu, int? p_n_copfaccli,
                           DateTime? p_f_alta, DateTime? p_f_baja, string p_ncodprove, string p_ggmenvio_cod, string p_ggvehiculo_cod, string p_monedas_cod,
                           string p_ggestado_cod, int? p_central_cod, string p_gatariftip_def, string p_idiomas_cod, int? p_gvagente_cod,
                           int p_ggclipr_fac, string p_gaunitip_pr, string p_factutipo_cod, string p_ggalbtip_cod, string p_ggfacagrup_cod,
                           string p_modo_firma_fact, string p_rsocial_nom, object p_rsoccondi,
                           IDictionary<string, string> p_ggcliclasi, IDictionary<string, string> p_ggcliprobs)
        {
            // If rsocial_cod already exists, DO NOTHING keeps its name and ignores p_rsocial_nom.
            Consulta("INSERT INTO rsocial (rsocial_cod, rsocial_nom) VALUES (@rsocial_cod, @rsocial_nom) ON CONFLICT (rsocial_cod) DO NOTHING",
                     new { rsocial_cod = p_rsocial_cod, rsocial_nom = p_rsocial_nom });
            // No clipr filter here, so clients and suppliers share one code sequence per group. An
            // empty group gives COALESCE(NULL, 0) + 1 = 1, and a group whose highest code is 41
            // gets 42.
            int l_ggclipr_cod = (int)Consulta("SELECT COALESCE(MAX(ggclipr_cod), 0) + 1 FROM ggclipr WHERE empgrupo_cod = @empgrupo_cod",
                                              new { empgrupo_cod = p_empgrupo_cod });
            // Columns not named here stay null through jsonb_populate_record. p_rsoccondi and the
            // two dictionaries go in as JSON values.
            Inserta("ggclipr", new
            {
                empgrupo_cod = p_empgrupo_cod,
                ggclipr_cod = l_ggclipr_cod,
                clipr,
                emp_cod = p_emp_cod,
                sf_ggclipr = p_sf_ggclipr,
                ggclipr_nom = p_ggclipr_nom,
                rsocial_cod = p_rsocial_cod,
                web = p_web,
                portes_pd = p_portes_pd,
                albval_sn = p_albval_sn,
                detaliva_sn = p_detaliva_sn,
                tipfactalb = p_tipfactalb,
                gvfacnivel_cod = p_gvfacnivel_cod,
                n_copfactu = p_n_copfactu,
                n_copfaccli = p_n_copfaccli,
                f_alta = p_f_alta,
                f_baja = p_f_baja,
                ncodprove = p_ncodprove,
                ggmenvio_cod = p_ggmenvio_cod,
                ggvehiculo_cod = p_ggvehiculo_cod,
                monedas_cod = p_monedas_cod,
                ggestado_cod = p_ggestado_cod,
                central_cod = p_central_cod,
                gatariftip_def = p_gatariftip_def,
                idiomas_cod = p_idiomas_cod,
                gvagente_cod = p_gvagente_cod,
                ggclipr_fac = p_ggclipr_fac,
                gaunitip_pr = p_gaunitip_pr,
                factutipo_cod = p_factutipo_cod,
                ggalbtip_cod = p_ggalbtip_cod,
                ggfacagrup_cod = p_ggfacagrup_cod,
                modo_firma_fact = p_modo_firma_fact,
                rsoccondi = p_rsoccondi,
                ggcliclasi = p_ggcliclasi,
                ggcliprobs = p_ggcliprobs,
            });
            // Runs only when p_sf_ggclipr is not null, and records it under GGCLIPR, a table name
            // that VerificaCodigoSf checks.
            GuardaCodigoSf(p_empgrupo_cod, p_emp_cod, "GGCLIPR", p_sf_ggclipr);

            return l_ggclipr_cod;
        }

        /// <summary>
        /// An empty patch array yields no changes, so Actualiza returns without running SQL. The
        /// filter leaves out clipr and matches on group and code alone.
        /// </summary>
        protected void ActualizaClienteProveedor(string p_empgrupo_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion)
            => Actualiza("ggclipr", ParcheJson.Cambios(p_peticion, camposClienteProveedor), new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod });

        #endregion

        #region Contactos

        public void CreaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, string p_sf_cod, string p_contactip_cod, string p_nombre, string p_telefonos,
                                 string p_telefax, string p_e_mail, string p_comentario, string p_telefmovil, string p_rsocdir_cod, IDictionary<string, string> p_rsoccontacla)
            => Inserta("rsoccontac", new
            {
                empgrupo_cod = p_empgrupo_cod,
                ggclipr_cod = p_ggclipr_cod,
                contactip_cod = p_contactip_cod,
                nombre = p_nombre,
                sf_cod = p_sf_cod,
                telefonos = p_telefonos,
                telefax = p_telefax,
                e_mail = p_e_mail,
                comentario = p_comentario,
                telefmovil = p_telefmovil,
                rsocdir_cod = p_rsocdir_cod,
                rsoccontacla = p_rsoccontacla,
            });

        /// <summary>
        /// Example: replace on /e_mail with value "a" plus remove on /telefax gives {e_mail: "a",
        /// telefax: null}, so e_mail is set and telefax is cleared on the matching contact. A path
        /// such as /nombre throws before any SQL runs.
        /// </summary>
        public void ActualizaContacto(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_peticion)
            => Actualiza("rsoccontac", ParcheJson.Cambios(p_peticion, camposContacto),
                         new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, contactip_cod = p_contactip_cod, nombre = p_nombre });

        /// <summary>
        /// If no row matches the key, nothing is deleted and no error is raised.
        /// </summary>
        public void EliminaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_emp_cod)
            => Consulta("DELETE FROM rsoccontac WHERE empgrupo_cod = @empgrupo_cod AND ggclipr_cod = @ggclipr_cod AND contactip_cod = @contactip_cod AND nombre = @nombre",
                        new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, contactip_cod = p_contactip_cod, nombre = p_nombre });

        #endregion

        #region Direcciones

        /// <summary>
        /// Crea la dirección en la razón social del cliente o proveedor y la enlaza para el tipo, en lugar de la que tuviera.
        /// </summary>
        public string CreaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo, string p_rscodir_nom, string p_dir, string p_cod_postal,
                                    string p_iso_cod, string p_provi_cod, string p_poblac_cod, string p_poblac_nom, string p_telefonos, string p_telefax, string p_e_mail,
                                    string p_ggmenvio_cod)
        {
            // This lookup has no clipr filter. If no row matches, Consulta returns null, and that
            // null is passed on as the business name.
            string l_rsocial_cod = (string)Consulta("SELECT rsocial_cod FROM ggclipr WHERE empgrupo_cod = @empgrupo_cod AND ggclipr_cod = @ggclipr_cod",
                                                    new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod });
            // Returns the new rsocdir code that IRepositorioDeRsocial allocates under that
            // business name.
            string l_rsocdir_cod = repositorioDeRsocial.CreaDireccion(l_rsocial_cod, p_rscodir_nom, p_dir, p_cod_postal, p_iso_cod, p_provi_cod, p_poblac_cod,
                                                                      p_poblac_nom, p_telefonos, p_telefax, p_e_mail, p_ggmenvio_cod);
            // Upsert on group, code and type: the first address of a type inserts the link, and a
            // later one points rsocdir_cod at the new address, leaving the earlier rsocdir row in
            // place. The VALUES list follows ggcliprdir's column order.
            Consulta("INSERT INTO ggcliprdir VALUES (@empgrupo_cod, @ggclipr_cod, @tipo, @rsocial_cod, @rsocdir_cod) " +
                     "ON CONFLICT (empgrupo_cod, ggclipr_cod, tipo) DO UPDATE SET rsocdir_cod = EXCLUDED.rsocdir_cod",
                     new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, tipo = p_tipo, rsocial_cod = l_rsocial_cod, rsocdir_cod = l_rsocdir_cod });

            return l_rsocdir_cod;
        }

        public void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo, JsonPatchOperacion[] p_peticion)
        {
            var l_enlace = new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, tipo = p_tipo };
            // Two queries are needed because Consulta returns only the first column of the first
            // row. If the type has no link, both codes are null and go on as null.
            repositorioDeRsocial.ActualizaDireccion((string)Consulta($"SELECT rsocial_cod FROM ggcliprdir WHERE {filtroDireccion}", l_enlace),
                                                    (string)Consulta($"SELECT rsocdir_cod FROM ggcliprdir WHERE {filtroDireccion}", l_enlace),
                                                    p_peticion);
        }

        /// <summary>
        /// Borra la dirección del tipo; su enlace se borra con ella.
        /// </summary>
        public void EliminaDireccion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_tipo)
            => Consulta($"DELETE FROM rsocdir WHERE (rsocial_cod, rsocdir_cod) IN (SELECT rsocial_cod, rsocdir_cod FROM ggcliprdir WHERE {filtroDireccion})",
                        new { empgrupo_cod = p_empgrupo_cod, ggclipr_cod = p_ggclipr_cod, tipo = p_tipo });

        #endregion
    }
}
