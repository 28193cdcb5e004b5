namespace Dalrazo.Api.Salesforce.Abstracciones.Repositorios
{
    /// <summary>
    /// Validaciones comunes: empresa y códigos de Salesforce.
    /// </summary>
    public interface IRepositorioDeValidaciones
    {
        /// <summary>
        /// Correcto cuando existe la empresa.
        /// </summary>
        VerificacionDatos VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod);

        /// <summary>
        /// Correcto cuando ningún registro de la tabla (GGCLIPR, REVISION u OFERTA) de la empresa tiene ya el código de Salesforce.
        /// </summary>
        VerificacionCodigoSf VerificaCodigoSf(string p_empgrupo_cod, string p_emp_cod, string p_sf_cod, string p_tabla);

        public enum VerificacionDatos
        {
            Correcto = 0,
            Ok = Correcto,
            NoExisteEmpresa = 1,
            ErrorFormatodatos = NoExisteEmpresa,
            ErrorBaseDatos = 2,
        }

        public enum VerificacionCodigoSf
        {
            Correcto = 0,
            Ok = Correcto,
            Existe = 1,
            ErrorFormatodatos = Existe,
            ErrorBaseDatos = 2,
        }
    }
}
