/*
 * Lists two binding choices for the logger transport, one per enum member.
 */
using System.ServiceModel;

namespace DevExpress.Xpo.Logger.Transport {
    public enum NetBinding { NetTcpBinding, WSHttpBinding }
}
