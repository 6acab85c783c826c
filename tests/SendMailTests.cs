/*
 * Tests sendMail against an in-process netDumbster SMTP server. Without credentials, one message
 * should arrive with the subject, the HTML body and an inline PNG part matching the cid reference.
 * With credentials, the call should throw SmtpException and the server should receive nothing.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using MimeKit;
using netDumbster.smtp;
using Xunit;

namespace DraviFen
{
    public class SendMailTests
    {
        /// <summary>
        /// The cid:companylogo reference must match a body part whose Content-Id is companylogo.
        /// </summary>
        private const string Html = "<p>Hallo</p><img src=\"cid:companylogo\">";

        [Fact]
        public void WithoutUserTheMailArrivesWithTheInlineLogo()
        {
            using (SimpleSmtpServer smtp = SimpleSmtpServer.Start())
            {
                // Empty user and password give the no-credentials case, and the port comes from
                // the test server.
                new WebServer("http://localhost:8080/").sendMail("a@example.org", "b@example.org", "Test", Html, "localhost", smtp.Configuration.Port, "", "");

                SmtpMessage received = Assert.Single(smtp.ReceivedEmail);
                Assert.Equal("b@example.org", Assert.Single(received.ToAddresses).Address);
                // received.Data holds the raw message text, which is parsed again with MimeKit to
                // inspect its MIME parts.
                MimeMessage mail = MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(received.Data)));
                Assert.Equal("Test", mail.Subject);
                Assert.Equal(Html, mail.HtmlBody);
                MimePart logo = mail.BodyParts.OfType<MimePart>().Single(part => part.ContentId == "companylogo");
                MemoryStream image = new MemoryStream();
                logo.Content.DecodeTo(image);
                // A PNG file starts with one byte followed by the ASCII letters PNG, so bytes 1 to
                // 3 identify the decoded logo.
                Assert.Equal("PNG", Encoding.ASCII.GetString(image.ToArray(), 1, 3));
            }
        }

        [Fact]
        public void WithUserTlsIsRequiredAndNothingIsSent()
        {
            using (SimpleSmtpServer smtp = SimpleSmtpServer.Start())
            {
                Assert.Throws<SmtpException>(() => new WebServer("http://localhost:8080/").sendMail("a@example.org", "b@example.org", "Test", Html, "localhost", smtp.Configuration.Port, "user", "secret"));
                // Checks that no message reached the server even though the call threw.
                Assert.Equal(0, smtp.ReceivedEmailCount);
            }
        }
    }
}
