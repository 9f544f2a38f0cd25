using System.CodeDom.Compiler;
using System.ServiceModel;

namespace Bookvar.Common.ErrorSubmitterService
{
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [ServiceContract(Namespace = "http://errorservice.example/v1", ConfigurationName = "Bookvar.Common.ErrorSubmitterService.ErrorSubmitterServiceSoap")]
    public interface ErrorSubmitterServiceSoap
    {
        [OperationContract(IsOneWay = true, Action = "http://errorservice.example/v1/ReportError")]
        [XmlSerializerFormat]
        [ServiceKnownType(typeof(AbstractRecordOfErrorReport))]
        void ReportError(ErrorReport errorReport);

        [XmlSerializerFormat]
        [ServiceKnownType(typeof(AbstractRecordOfErrorReport))]
        [OperationContract(Action = "http://errorservice.example/v1/test1", ReplyAction = "*")]
        string test1();
    }
}
