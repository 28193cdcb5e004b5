/*
 * Creates a sales offer with its chapters and lines and returns a reduced view of what was stored.
 * Ejecuta runs four checks inside the delegate given to the inherited Ejecuta: the company, the
 * customer, the Salesforce quote code under "REVISION" and the opportunity code under "OFERTA".
 * The offer repository creates the offer only when every check reports Correcto, and the nested
 * chapter and line input is copied into new records for that call. After the delegate returns, the
 * repository result is mapped into the IOfertasVentaCrea.Oferta shape.
 */
namespace Dalrazo.Api.Salesforce.CasosDeUso.OfertasVenta
{
    using Abstracciones.CasosDeUso.OfertasVenta;
    using Abstracciones.Repositorios;
    using Dalrazo.CasosDeUso.Atributos;
    using Dalrazo.CasosDeUso.Excepciones;
    using Dalrazo.CasosDeUso.Modelos;
    using Microsoft.Extensions.DependencyInjection;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static Abstracciones.Repositorios.IRepositorioDeClientes.VerificacionDatos;

    /// <summary>
    /// Representa el caso de uso OfertasVenta. Crea.
    /// </summary>
    [CasoDeUso(typeof(IOfertasVentaCrea), ServiceLifetime.Scoped)]
    public class OfertasVentaCrea : CasoDeUso, IOfertasVentaCrea
    {
        #region Campos de Instancia

        /// <summary>
        /// The three repositories below are set once in the constructor and read only inside
        /// Ejecuta.
        /// </summary>
        private readonly IRepositorioDeOfertasVenta repositorioDeOfertasVenta;

        private readonly IRepositorioDeClientes repositorioDeClientes;

        private readonly IRepositorioDeValidaciones repositorioDeValidaciones;

        #endregion

        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="OfertasVentaCrea"/>.
        /// </summary>
        /// <param name="p_unidadDeTrabajo">El valor de la propiedad UnidadDeTrabajo.</param>
        /// <param name="p_repositorioDeOfertasVenta">El valor de la propiedad <see cref="repositorioDeOfertasVenta"/>.</param>
        /// <param name="p_repositorioDeClientes">El valor de la propiedad <see cref="repositorioDeClientes"/>.</param>
        /// <param name="p_repositorioDeValidaciones">El valor de la propiedad <see cref="repositorioDeValidaciones"/>.</param>
        public OfertasVentaCrea(
                IUnidadDeTrabajo p_unidadDeTrabajo,
                IRepositorioDeOfertasVenta p_repositorioDeOfertasVenta,
                IRepositorioDeClientes p_repositorioDeClientes,
                IRepositorioDeValidaciones p_repositorioDeValidaciones
            ) :
            base(p_unidadDeTrabajo)
        {
            repositorioDeOfertasVenta = p_repositorioDeOfertasVenta;
            repositorioDeClientes = p_repositorioDeClientes;
            repositorioDeValidaciones = p_repositorioDeValidaciones;
        }

        #endregion

        #region Métodos de Instancia

        /// <summary>
        /// Ejecuta el caso de uso.
        /// </summary>
        public IOfertasVentaCrea.Oferta Ejecuta(
                string p_empgrupo_cod, string p_emp_cod, string p_sf_quote, string p_sf_oportunidad, string p_ggofetip_cod,
                int p_ggclipr_cod, string p_rscodir_env, string p_rsocdir_fac, DateTime p_f_ofe,
                string p_ggestado_cod, string p_su_ref_ofe, string p_ggestcampa_cod, string p_monedas_cod,
                IOfertasVentaCrea.Capitulo[] p_capitulos, IDictionary<string, string> p_ggofeclasi, IDictionary<string, string> p_ggofeobs
            )
        {

            // The repository result is captured here and mapped only after the base Ejecuta has
            // returned, so the mapping at the end runs outside the delegate.
            IRepositorioDeOfertasVenta.Oferta l_resultado = Ejecuta(() =>
            {
                {
                    IRepositorioDeValidaciones.VerificacionDatos l_verificacion =
                        repositorioDeValidaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

                    // This comparison is written out in full because the static import brings in
                    // IRepositorioDeClientes.VerificacionDatos.Correcto, which the bare Correcto
                    // in the customer check below refers to.
                    if (l_verificacion != IRepositorioDeValidaciones.VerificacionDatos.Correcto)
                    {
                        throw l_verificacion switch
                        {
                            IRepositorioDeValidaciones.VerificacionDatos.NoExisteEmpresa => new NoExisteException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                {
                    // The customer is checked by group and customer code only, and the company
                    // code plays no part in this lookup.
                    IRepositorioDeClientes.VerificacionDatos l_verificacion =
                        repositorioDeClientes.VerificaCliente(p_empgrupo_cod, p_ggclipr_cod);

                    if (l_verificacion != Correcto)
                    {
                        // NoExisteCliente becomes NoExisteException, and any other non-Correcto
                        // value throws NotSupportedException from the discard arm.
                        throw l_verificacion switch
                        {
                            IRepositorioDeClientes.VerificacionDatos.NoExisteCliente => new NoExisteException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                {
                    // The quote code is checked under the "REVISION" kind. A result of Existe is
                    // refused with NoPermitidoException, so creation goes on only when this check
                    // reports Correcto.
                    IRepositorioDeValidaciones.VerificacionCodigoSf l_verificacion =
                        repositorioDeValidaciones.VerificaCodigoSf(p_empgrupo_cod, p_emp_cod, p_sf_quote, "REVISION");

                    if (l_verificacion != IRepositorioDeValidaciones.VerificacionCodigoSf.Correcto)
                    {
                        throw l_verificacion switch
                        {
                            IRepositorioDeValidaciones.VerificacionCodigoSf.Existe => new NoPermitidoException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                {
                    // The opportunity code gets the same check under the "OFERTA" kind, with the
                    // same mapping of Existe to NoPermitidoException.
                    IRepositorioDeValidaciones.VerificacionCodigoSf l_verificacion =
                        repositorioDeValidaciones.VerificaCodigoSf(p_empgrupo_cod, p_emp_cod, p_sf_oportunidad, "OFERTA");

                    if (l_verificacion != IRepositorioDeValidaciones.VerificacionCodigoSf.Correcto)
                    {
                        throw l_verificacion switch
                        {
                            IRepositorioDeValidaciones.VerificacionCodigoSf.Existe => new NoPermitidoException(),
                            _ => throw new NotSupportedException()
                        };
                    }
                }

                // The two address codes are passed after the currency code, not in the order
                // Ejecuta receives them. Each input chapter is rebuilt with its description and an
                // array of new lines copying every line field. For example, two chapters with
                // three lines and one line yield two Capitulo objects holding arrays of three
                // Linea and one Linea, in input order. A null p_capitulos or Lineas makes Select
                // throw ArgumentNullException.
                return repositorioDeOfertasVenta.CreaOferta(
                        p_empgrupo_cod, p_emp_cod, p_sf_quote, p_sf_oportunidad, p_ggofetip_cod,
                        p_ggclipr_cod, p_f_ofe,
                        p_ggestado_cod, p_su_ref_ofe, p_ggestcampa_cod, p_monedas_cod, p_rscodir_env,
                        p_rsocdir_fac,
                        p_capitulos.Select(p => new IOfertasVentaCrea.Capitulo(p.Descrip,
                            p.Lineas.Select(p_linea => new IOfertasVentaCrea.Capitulo.Linea(
                                    p_linea.Sf_ggofelin, p_linea.Gaart_cod, p_linea.Descrip, p_linea.Gaalmnom_cod,
                                    p_linea.C_uni1, p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.I_netoext,
                                    p_linea.Obser, p_linea.F_entrprev, p_linea.Ggofelcla, p_linea.Ggofelobs
                                )
                            ).ToArray()
                        )).ToArray(), p_ggofeclasi, p_ggofeobs);
            });

            // The returned offer keeps the type, number, revision and I_ofeext of the stored
            // offer, and each chapter keeps its Orden and description. Each line keeps only N_lin,
            // Gaart_cod, C_uni1, Pr_precio, Pj_dtomed and I_netoext, so the other stored line
            // fields are not returned.
            return new IOfertasVentaCrea.Oferta(l_resultado.Ggofetip_cod, l_resultado.N_ofe, l_resultado.N_revision,
                    l_resultado.I_ofeext, l_resultado.Capitulos.Select(p => new IOfertasVentaCrea.Oferta.Capitulo(p.Orden, p.Descrip,
                        p.Lineas.Select(p_linea => new IOfertasVentaCrea.Oferta.Capitulo.Linea(p_linea.N_lin, p_linea.Gaart_cod,
                            p_linea.C_uni1, p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.I_netoext
                            )).ToArray()
                    )).ToArray()
                );
        }

        #endregion
    }
}
