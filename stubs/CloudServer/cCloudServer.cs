// Stand-in mylife cloud: the SOAP 1.1 host. Listens on http://127.0.0.1:<port>/ with HttpListener, finds the operation
// of the service at the request's path by its SOAPAction in the app's own contract (IMylife*Service, IUserLocationService),
// reads each parameter with DataContractSerializer under the contract's parameter name, calls the method of that name on
// the service class and writes <Op>Response/<Op>Result, or a SOAP fault whose code the app maps to its exceptions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAccountService;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeAuthService;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeCloudService;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeFix153Service;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeSyncService;
using Valrolin.mylife.Apps.Services.Cloud.Services.mylifeUserLocationService;

namespace Valrolin.mylife.CloudServer
{
    /// <summary>A fault the app reads by its code (FaultException.Code.Name), e.g. Err_LoginAlreadyExisting.</summary>
    public class cSoapFault : Exception
    {
        public string Code { get; private set; }

        public cSoapFault(string ptCode, string ptMessage) : base(ptMessage)
        {
            Code = ptCode;
        }
    }

    public class cCloudServer : IDisposable
    {
        private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string TEMPURI = "http://tempuri.org/";

        private readonly HttpListener moListener = new HttpListener();
        private readonly Dictionary<string, Tuple<Type, object>> moServices;
        private readonly object moLock = new object();

        /// <summary>The server's own address with a trailing '/', as the proxies need it.</summary>
        public string Url { get; private set; }

        public cCloudServer(int piPort, string ptStateFolder)
        {
            if (piPort == 0)
            {
                var loProbe = new TcpListener(IPAddress.Loopback, 0);
                loProbe.Start();
                piPort = ((IPEndPoint)loProbe.LocalEndpoint).Port;
                loProbe.Stop();
            }
            Url = "http://127.0.0.1:" + piPort + "/";
            var loState = new cCloudState(ptStateFolder, Url);
            moServices = new Dictionary<string, Tuple<Type, object>>(StringComparer.OrdinalIgnoreCase)
            {
                { "/mylifeAuthService/MylifeMobileAuthService.svc", Tuple.Create(typeof(IMylifeAuthService), (object)new cAuthService(loState)) },
                { "/mylifeAccountService/MylifeAccountService.svc", Tuple.Create(typeof(IMylifeAccountService), (object)new cAccountService(loState)) },
                { "/mylifeCloudService/MylifeMobileCloudService.svc", Tuple.Create(typeof(IMylifeCloudService), (object)new cMobileCloudService(loState)) },
                { "/mylifeSyncService/MylifeMobileSyncService.svc", Tuple.Create(typeof(IMylifeSyncService), (object)new cSyncService(loState)) },
                { "/mylifeFix153Service/MylifeMobileFix153Service.svc", Tuple.Create(typeof(IMylifeFix153Service), (object)new cFix153Service(loState)) },
                { "/UserLocationService/MobileUserLocationService.svc", Tuple.Create(typeof(IUserLocationService), (object)new cMobileUserLocationService(loState)) },
            };
            moListener.Prefixes.Add(Url);
            moListener.Start();
            Task.Run(Listen);
        }

        /// <summary>Starts the server: dotnet CloudServer.dll --port 5080 --state ./cloud-state (port 0 takes a free one).</summary>
        public static void Main(string[] paArgs)
        {
            int liPort = 5080;
            string ltState = "cloud-state";
            for (int i = 0; i + 1 < paArgs.Length; i += 2)
            {
                if (paArgs[i] == "--port") liPort = int.Parse(paArgs[i + 1]);
                else if (paArgs[i] == "--state") ltState = paArgs[i + 1];
            }
            using (var loServer = new cCloudServer(liPort, ltState))
            {
                Console.WriteLine("mylife cloud stand-in listening on " + loServer.Url + " (state in " + Path.GetFullPath(ltState) + ")");
                Task.Delay(-1).Wait();
            }
        }

        private async Task Listen()
        {
            while (moListener.IsListening)
            {
                HttpListenerContext loContext;
                try
                {
                    loContext = await moListener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(loContext));
            }
        }

        private void Handle(HttpListenerContext poContext)
        {
            using (var loResponse = poContext.Response)
            {
                Tuple<Type, object> loService;
                if (!moServices.TryGetValue(poContext.Request.Url.AbsolutePath, out loService))
                {
                    loResponse.StatusCode = 404;
                    return;
                }
                string ltAction = (poContext.Request.Headers["SOAPAction"] ?? "").Trim('"');
                var loRequest = new MemoryStream();
                poContext.Request.InputStream.CopyTo(loRequest);
                loRequest.Position = 0;
                var loBody = new MemoryStream();
                using (var loWriter = XmlWriter.Create(loBody, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    loWriter.WriteStartElement("s", "Envelope", SOAP_NS);
                    loWriter.WriteStartElement("s", "Body", SOAP_NS);
                    try
                    {
                        Dispatch(loService.Item1, loService.Item2, ltAction, loRequest, loWriter);
                    }
                    catch (Exception loEx)
                    {
                        var loFault = (loEx as TargetInvocationException)?.InnerException ?? loEx;
                        loResponse.StatusCode = 500;
                        loWriter.WriteStartElement("s", "Fault", SOAP_NS);
                        loWriter.WriteStartElement("faultcode");
                        loWriter.WriteAttributeString("xmlns", "a", null, TEMPURI);
                        loWriter.WriteString("a:" + ((loFault as cSoapFault)?.Code ?? "Server"));
                        loWriter.WriteEndElement();
                        loWriter.WriteStartElement("faultstring");
                        loWriter.WriteAttributeString("xml", "lang", null, "en");
                        loWriter.WriteString(loFault.Message);
                        loWriter.WriteEndElement();
                        loWriter.WriteEndElement();
                    }
                    loWriter.WriteEndElement();
                    loWriter.WriteEndElement();
                }
                loResponse.ContentType = "text/xml; charset=utf-8";
                loResponse.KeepAlive = false; // one request per connection: the client never reuses one the listener closes

                loResponse.ContentLength64 = loBody.Length;
                loResponse.OutputStream.Write(loBody.GetBuffer(), 0, (int)loBody.Length);
            }
        }

        /// <summary>Reads the parameters of the contract's operation, runs it on the service and writes its response element.</summary>
        private void Dispatch(Type poContract, object poService, string ptAction, Stream poRequest, XmlWriter poWriter)
        {
            MethodInfo loBegin = poContract.GetMethods().FirstOrDefault(m => m.GetCustomAttribute<OperationContractAttribute>()?.Action == ptAction);
            if (loBegin == null)
                throw new cSoapFault("ActionNotSupported", "no operation for SOAPAction " + ptAction);
            string ltOperation = loBegin.Name.Substring("Begin".Length);
            ParameterInfo[] laParameters = loBegin.GetParameters().Take(loBegin.GetParameters().Length - 2).ToArray();
            Type loResultType = poContract.GetMethod("End" + ltOperation).ReturnType;

            var laArguments = new object[laParameters.Length];
            using (var loReader = XmlReader.Create(poRequest))
            {
                loReader.ReadToFollowing("Body", SOAP_NS);
                loReader.ReadStartElement();
                loReader.MoveToContent();
                loReader.ReadStartElement(ltOperation, TEMPURI);
                for (int i = 0; i < laParameters.Length; i++)
                {
                    loReader.MoveToContent();
                    laArguments[i] = new DataContractSerializer(laParameters[i].ParameterType, laParameters[i].Name, TEMPURI).ReadObject(loReader);
                }
            }

            MethodInfo loMethod = poService.GetType().GetMethod(ltOperation);
            if (loMethod == null)
                throw new cSoapFault("ActionNotSupported", ltOperation + " is not served: no proxy of the app calls it");
            object loResult;
            lock (moLock)
            {
                loResult = loMethod.Invoke(poService, laArguments);
            }
            poWriter.WriteStartElement(ltOperation + "Response", TEMPURI);
            if (loResultType != typeof(void))
                new DataContractSerializer(loResultType, ltOperation + "Result", TEMPURI).WriteObject(poWriter, loResult);
            poWriter.WriteEndElement();
        }

        public void Dispose()
        {
            moListener.Close();
        }
    }
}
