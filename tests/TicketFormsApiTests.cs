/*
 * Runs the help-desk client over real HTTP on loopback. The constructor starts HelpDeskServer on a
 * free port with store.json from the build output and the credential secret-token, and Dispose
 * closes it. Before calling, each test sets the static Configuration.@default to its own base path
 * and credentials. The tests cover reading forms, an API key used instead of a bearer token, a 401
 * answer, and no server at all.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Pelnerix.Zendesk.Core.Client;
using Runtime.Api;
using Runtime.Model;
using Xunit;

namespace Tests
{
    // Each test runs TicketFormsApi against the help-desk stand-in on 127.0.0.1, serving the sample store.
    public class TicketFormsApiTests : IDisposable
    {
        private readonly string m_basePath;
        private readonly HelpDeskServer.HelpDeskServer m_server;

        public TicketFormsApiTests()
        {
            // Port 0 lets the system choose a free port. The probe is then stopped so the listener
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            m_basePath = "http://127.0.0.1:" + port;
            m_server = new HelpDeskServer.HelpDeskServer(port, System.IO.Path.Combine(AppContext.BaseDirectory, "store.json"), "secret-token");
        }

        public void Dispose()
        {
            m_server.Dispose();
        }

        [Fact]
        public async Task GetTicketForms_links_each_condition_to_its_field_option()
        {
            // xUnit runs the tests of one class one at a time, so resetting this static default in
            // each test does not race within the class.
            Configuration.@default = new Configuration(m_basePath, accessToken: "secret-token");

            TicketFormList list = (await new TicketFormsApi().GetTicketForms()).data;

            Assert.Equal("en-US", list.defaultLocal);
            Assert.Equal(2, list.ticketForms.Count);
            Assert.Equal(2, list.ticketFields.Count);
            var bugConditions = list.ticketForms[0].endUserConditions;
            Assert.Equal("Le jeu plante", bugConditions[0].variants["fr"]);
            // The field has no option "freeze", and form 200's condition names no field: both keep their own.
            Assert.Equal("Freeze (unlisted)", Assert.Single(bugConditions[1].variants).Value);
            Assert.Equal("Login (no field)", Assert.Single(list.ticketForms[1].endUserConditions[0].variants).Value);
        }

        [Fact]
        public async Task The_api_key_replaces_the_bearer_token()
        {
            var configuration = new Configuration(m_basePath, accessToken: "wrong-token");
            // The bearer token is still wrong, so the call only succeeds if the Authorization key
            // is what gets sent.
            configuration.AddApiKey("Authorization", "secret-token");
            Configuration.@default = configuration;

            Assert.Equal(2, (await new TicketFormsApi().GetTicketForms()).data.ticketForms.Count);
        }

        [Fact]
        public async Task A_refused_or_failed_call_ends_in_ApiException()
        {
            Configuration.@default = new Configuration(m_basePath, accessToken: "wrong-token");
            var refused = await Assert.ThrowsAsync<ApiException>(async () => await new TicketFormsApi().GetTicketForms());
            Assert.Equal(401, refused.ErrorCode);
            // ErrorContent carries the server's body exactly as it came.
            Assert.Equal("{\"error\":\"unauthorized\"}", refused.ErrorContent);

            m_server.Dispose();
            // After the listener is closed no HTTP answer arrives, and the exception carries
            // ErrorCode 0.
            var failed = await Assert.ThrowsAsync<ApiException>(async () => await new TicketFormsApi().GetTicketForms());
            Assert.Equal(0, failed.ErrorCode);
        }
    }
}
