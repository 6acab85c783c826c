/*
 * Starts a WebServer on a test port, sends one query that sets GPIO status flags, and checks the
 * returned pin states. It then checks that a request made after Stop fails.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace DraviFen
{
    public class WebServerTests
    {
        [Fact]
        public async Task RequestSetsPinsAndStopClosesTheServer()
        {
            WebServer server = new WebServer("http://localhost:18080/");
            server.Run();
            HttpClient client = new HttpClient();
            string answer;
            try
            {
                // GPIO_99 does not appear in the answer, and the non-boolean value maybe for pin 7
                // comes back as False.
                answer = await client.GetStringAsync("http://localhost:18080/?GPIO_4_Status=true&GPIO_99_Status=true&GPIO_25_Status=true&GPIO_7_Status=maybe");
            }
            finally
            {
                // Stop runs in the finally block, so the server stops even if the request throws.
                server.Stop();
            }

            // The answer lists a fixed set of pins in this order, one name=value line each, with
            // only pins 4 and 25 True.
            Assert.Equal("GPIO_4_Status=True\nGPIO_7_Status=False\nGPIO_8_Status=False\nGPIO_9_Status=False\nGPIO_10_Status=False\nGPIO_11_Status=False\nGPIO_14_Status=False\nGPIO_15_Status=False\nGPIO_18_Status=False\nGPIO_22_Status=False\nGPIO_23_Status=False\nGPIO_24_Status=False\nGPIO_25_Status=True\n", answer);
            await Assert.ThrowsAnyAsync<Exception>(() => client.GetStringAsync("http://localhost:18080/"));
        }
    }
}
