/*
 * Calls the research web service: each public method packs its arguments, in declared order, into
 * an array for SoapHttpClientProtocol.Invoke. Invoke sends one synchronous request to Url, waits
 * for the reply and returns its decoded values, and the method casts the first of these to its
 * return type. The constructor sets Url from the application settings before any call can be made.
 * Only the two user calls send user name, password and module details; the queries send an
 * entitlements string instead, and makeHTMLForReport sends neither.
 */
namespace SeldaNex.ARCwebserver
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>
    /// Client proxy of the ARC research web service (SOAP 1.1), as a web reference generates it.
    /// </summary>
    [WebServiceBinding(Name = "ARCServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class ARCService : SoapHttpClientProtocol
    {
        public ARCService()
        {
            // The endpoint comes from the application-scoped setting in Settings, whose default is
            // a local address; that property has no setter, so the address is changed in the
            // application's configuration file, not at run time.
            Url = global::SeldaNex.Properties.Settings.Default.SeldaNex_ARCwebserver_ARCService;
        }

        /// <summary>
        /// Shared by every method: the first argument is sent as the SOAPAction header, Wrapped
        /// puts the arguments inside an element named after the method in the given namespace, and
        /// Literal serializes them by schema without SOAP encoding.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/authenticateUserForModule", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string authenticateUserForModule(string username, string password, string moduleName, string moduleVersion, string moduleGroup)
        {
            // Invoke finds this proxy method by the name given, so the string must match the
            // method's own name. It serializes the array against the parameters by position, so
            // the order must match too. A SOAP fault from the server is thrown as a SoapException
            // instead of being returned.
            object[] results = Invoke("authenticateUserForModule", new object[] { username, password, moduleName, moduleVersion, moduleGroup });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getEntitlementsForUserForModule", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getEntitlementsForUserForModule(string username, string password, string moduleName, string moduleVersion, string moduleGroup)
        {
            // Declared as XmlNode, the return comes back as raw XML that the serializer does not
            // map to a type; the queries below take entitlements as a string, not as this node.
            object[] results = Invoke("getEntitlementsForUserForModule", new object[] { username, password, moduleName, moduleVersion, moduleGroup });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getAllReportTypes", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getAllReportTypes(string entitlements)
        {
            object[] results = Invoke("getAllReportTypes", new object[] { entitlements });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getAllCalendarLocales", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getAllCalendarLocales(string entitlements)
        {
            object[] results = Invoke("getAllCalendarLocales", new object[] { entitlements });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getAllCalendarCategories", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getAllCalendarCategories(string entitlements)
        {
            object[] results = Invoke("getAllCalendarCategories", new object[] { entitlements });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getAlertsByDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getAlertsByDate(string entitlements, DateTime fromDate, DateTime toDate)
        {
            // XmlSerializer writes both dates as xs:dateTime according to their Kind. A Local
            // value carries this machine's UTC offset, a Utc value ends in Z and an Unspecified
            // value has no offset, so the same clock reading can mean different instants to the
            // server.
            object[] results = Invoke("getAlertsByDate", new object[] { entitlements, fromDate, toDate });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getLastActionMessageForDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getLastActionMessageForDate(string entitlements, DateTime date)
        {
            object[] results = Invoke("getLastActionMessageForDate", new object[] { entitlements, date });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getCalendarItemsByDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getCalendarItemsByDate(string entitlements, DateTime fromDate, DateTime toDate, string locale, string category)
        {
            // locale and category go out as plain strings; nothing here checks them against the
            // lists from getAllCalendarLocales or getAllCalendarCategories.
            object[] results = Invoke("getCalendarItemsByDate", new object[] { entitlements, fromDate, toDate, locale, category });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getReportListByNameAndDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getReportListByNameAndDate(string entitlements, string reportName, DateTime fromDate, DateTime toDate)
        {
            object[] results = Invoke("getReportListByNameAndDate", new object[] { entitlements, reportName, fromDate, toDate });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getActionReportByreportIDAndDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getActionReportByreportIDAndDate(string entitlements, int reportID, DateTime date)
        {
            // reportID is sent as an xs:int, the only numeric argument in this proxy.
            object[] results = Invoke("getActionReportByreportIDAndDate", new object[] { entitlements, reportID, date });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getActionReportByreportNameIDAndDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode getActionReportByreportNameIDAndDate(string entitlements, string reportName, DateTime date)
        {
            object[] results = Invoke("getActionReportByreportNameIDAndDate", new object[] { entitlements, reportName, date });
            return (XmlNode)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getActionMessageReportSummaryByDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getActionMessageReportSummaryByDate(string entitlements, DateTime fromDate, DateTime toDate)
        {
            // Unlike the other queries, the summary comes back as a string, not an XmlNode.
            object[] results = Invoke("getActionMessageReportSummaryByDate", new object[] { entitlements, fromDate, toDate });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/makeHTMLForReport", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string makeHTMLForReport(string content, string reportName)
        {
            // The only call without entitlements or credentials. The serializer escapes content as
            // XML text, so markup in it survives the trip: a & goes out as &amp; and reaches the
            // server as & again after parsing.
            object[] results = Invoke("makeHTMLForReport", new object[] { content, reportName });
            return (string)results[0];
        }
    }
}
