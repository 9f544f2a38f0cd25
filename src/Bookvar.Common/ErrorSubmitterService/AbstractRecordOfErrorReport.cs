using System;
using System.Xml.Serialization;

namespace Bookvar.Common.ErrorSubmitterService
{
    /// <summary>
    /// The base type of a stored error report, named to the serializer as a known type of the
    /// error-report contract.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://errorservice.example/v1")]
    public abstract class AbstractRecordOfErrorReport
    {
    }
}
