using Sipek.Common;
using Sipek.Common.CallControl;

namespace CYVADEX.CYVADEX_Phone
{
    /// <summary>
    /// The Sipek objects the PJSIP phone works with (handed to PJSIP.init): the configuration and
    /// tone player of MeltaFenPhone.cs, the stack, its registrar and its call manager.
    /// </summary>
    public class SipekResources
    {
        public SipekResources()
        {
            Configurator = new SipekConfigurator();
            MediaProxy = new CMediaPlayerProxy();
            StackProxy = new CStackProxy();
            Registrar = new CRegistrar(Configurator);
            CallManager = new CCallManager();
        }

        public IConfiguratorInterface Configurator { get; private set; }
        public IMediaProxyInterface MediaProxy { get; private set; }
        public CStackProxy StackProxy { get; private set; }
        public CRegistrar Registrar { get; private set; }
        public CCallManager CallManager { get; private set; }
        public ICallLogInterface CallLogger { get; set; }
    }
}
