// Sustituto del host de la API de Dalrazo: solo la parte del host que carga y sirve el módulo de Salesforce.
using System;
using System.Data.Common;
using System.Reflection;
using Dalrazo.Api.Host;
using Dalrazo.Api.Salesforce.Modulo;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Modelos;
using Dalrazo.Inyecciones.Modelos;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

WebApplicationBuilder l_constructor = WebApplication.CreateBuilder(args);
IServiceCollection l_servicios = l_constructor.Services;
Assembly l_ensamblado = typeof(Modulo).Assembly;

// Conexión al ERP y unidad de trabajo, una por petición.
l_servicios.AddScoped<DbConnection>(_ => new NpgsqlConnection(l_constructor.Configuration.GetConnectionString("Erp")));
l_servicios.AddScoped<IUnidadDeTrabajo, UnidadDeTrabajo>();

// Casos de uso del módulo, con la interfaz y el ciclo de vida de su atributo.
foreach (Type l_tipo in l_ensamblado.GetTypes())
{
    if (l_tipo.GetCustomAttribute<CasoDeUsoAttribute>() is CasoDeUsoAttribute l_casoDeUso)
    {
        l_servicios.Add(new ServiceDescriptor(l_casoDeUso.Interfaz, l_tipo, l_casoDeUso.CicloDeVida));
    }
}

l_servicios.AddControllers(p_opciones => p_opciones.Filters.Add<FiltroDeExcepciones>()).AddApplicationPart(l_ensamblado);
l_servicios.AddAuthentication(AutenticacionPorToken.Esquema)
           .AddScheme<AuthenticationSchemeOptions, AutenticacionPorToken>(AutenticacionPorToken.Esquema, null);
l_servicios.AddAuthorization();

Modulo l_modulo = new();
l_modulo.ConfiguraServicios(new ProveedorDeOpcionesDeInyeccion(l_servicios), l_constructor.Configuration, l_constructor.Environment.EnvironmentName);

WebApplication l_aplicacion = l_constructor.Build();
l_modulo.ConfiguraAplicacion(new ProveedorDeOpcionesDeConfiguracion(l_aplicacion), l_aplicacion.Environment);
l_aplicacion.UseAuthentication();
l_aplicacion.UseAuthorization();
l_aplicacion.MapControllers();
l_aplicacion.Run();
