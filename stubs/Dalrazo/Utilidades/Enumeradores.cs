// Sustituto de la librería Dalrazo.Utilidades del fabricante: solo los miembros que usa el módulo.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Dalrazo.Utilidades
{
    public static class Enumeradores
    {
        /// <summary>
        /// Devuelve el valor de <see cref="EnumMemberAttribute"/> del miembro, o su nombre si no lo tiene.
        /// </summary>
        public static string ValorEnum(this Enum p_valor)
        {
            string l_nombre = p_valor.ToString();

            return p_valor.GetType().GetField(l_nombre)?.GetCustomAttribute<EnumMemberAttribute>()?.Value ?? l_nombre;
        }

        /// <summary>
        /// <see cref="ValorEnum(Enum)"/> para quien importa esta clase con <c>using static</c>.
        /// </summary>
        public static string ValorEnum<T>(T p_valor) where T : Enum => ValorEnum((Enum)p_valor);

        /// <summary>
        /// Busca el miembro cuyo valor de <see cref="EnumMemberAttribute"/> o nombre coincide, sin distinguir mayúsculas.
        /// </summary>
        internal static bool DeValorEnum<T>(string p_valor, out T p_miembro) where T : struct, Enum
        {
            foreach (T l_miembro in Enum.GetValues<T>())
            {
                if (string.Equals(l_miembro.ValorEnum(), p_valor, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(l_miembro.ToString(), p_valor, StringComparison.OrdinalIgnoreCase))
                {
                    p_miembro = l_miembro;
                    return true;
                }
            }
            p_miembro = default;
            return false;
        }
    }
}
