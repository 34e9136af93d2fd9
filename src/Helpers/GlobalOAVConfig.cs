/*
 * Holds one configuration object for the whole process in a static field. FromXml builds it from a
 * PXOAVSettings object, and the Config property reads or replaces it. Config returns null until
 * FromXml or the setter has run, and every caller shares the same instance.
 */
using Artech.Architecture.Common.Objects;
using Artech.Architecture.Common.Services;

namespace SyriVia.Patterns.PXOAV.Helpers
{
    public class GlobalOAVConfig
    {
        private static OAVConfiguration m_Config;

        public GlobalOAVConfig()
        {

        }

        #region GlobalOAVConfig.FromXml
        /// <summary>
        /// Carga los objetos desde PXOAVSettings hacia GlobalConfig
        /// </summary>
        public static void FromXml(PXOAVSettings settings)
        {
            m_Config = new OAVConfiguration(settings);
        }
        #endregion GlobalOAVConfig.FromXml

        #region GlobalOAVConfig.<<Config>>
        //Se refiere a la clase Config

        public static OAVConfiguration Config
        {
            get
            {
                return m_Config;
            }
            set
            {
                m_Config = value;
            }
        }
        #endregion
    }
}
