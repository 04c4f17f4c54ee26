/*
 * Drives the in-process API over raw HTTP and compares response bodies as text: a code reported by
 * an Arduino, switching a code, a call with no code id, and a failing call that answers 500 and is
 * logged.
 */
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace IrController.Tests
{
    public class ApiTests : IrControllerTest
    {
        [Fact]
        public async Task ArduinoReport_ShowsInMissingCodes()
        {
            var http = CreateHttpClient();

            Assert.Equal("true", await http.GetStringAsync("api/Code/GetNewCode?irProtocol=RC5&sAddress=12&irCommand=34"));

            var missing = await http.GetStringAsync("api/Code/GetAllMissingCodes");
            // The JSON names the address field saddress, all lower case, so the match uses that
            // exact spelling.
            Assert.Contains("\"irProtocol\":\"RC5\",\"saddress\":\"12\",\"irCommand\":\"34\"", missing);
        }

        [Fact]
        public async Task SetSwitch_SendsCodeToArduino_AndKeepsStatusOfItsCategory()
        {
            var http = CreateHttpClient();
            var arduino = ListenAsArduino();

            Assert.Equal("true", await http.GetStringAsync("api/Code/SetSwitch?value=1&codeId=3"));

            // Seeded code 3 must reach the fake Arduino as exactly this path; afterwards GetStatus
            // reports 1 for code 4 and 0 for code 5.
            Assert.Equal("/run?com:1213&add:12312&code:NEC&rep=1", await arduino);
            Assert.Equal("1", await http.GetStringAsync("api/Code/GetStatus?codeId=4"));
            Assert.Equal("0", await http.GetStringAsync("api/Code/GetStatus?codeId=5"));
        }

        [Fact]
        public async Task SendCommand_WithoutCodeId_IsFalse()
        {
            Assert.Equal("false", await CreateHttpClient().GetStringAsync("api/Code/SendCommand"));
        }

        [Fact]
        public async Task FailingCall_Answers500_AndIsLogged()
        {
            var http = CreateHttpClient();

            var response = await http.GetAsync("api/Code/GetCode?id=999");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            // An unknown id must fail with LINQ's empty-sequence message, which GetLogs then
            // returns.
            Assert.Contains("Sequence contains no elements", await http.GetStringAsync("api/Log/GetLogs"));
        }
    }
}
