/*
 * Sends one HTML e-mail over SMTP and embeds an image in an HTML alternate view under the content
 * id "companylogo". The image can then be shown inline by the message HTML. Credentials and SSL
 * are switched on together, and only when a user name is given.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace DraviFen
{
    public partial class WebServer
    {
        public void sendMail(string Adresse_Absender, string Adresse_Empfaenger, string Betreff, string Nachricht, string Server, int Port, string User, string Passwort)
        {
            /**  E-Mail Adressen: anbietend, annehmend 
             *                   Betrefftext, Nachrichtentext
             *                   Server incl. SMTP-Port  
             *                   User und Passwort für den POSTausgang */

            using MailMessage mails = new MailMessage();
            mails.From = new MailAddress(Adresse_Absender);
            mails.To.Add(Adresse_Empfaenger);
            mails.Subject = Betreff;
            mails.IsBodyHtml = true;
            mails.Body = Nachricht;

            string BRIROREN_Logo_base64 = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4//8/AAX+Av4zEpUUAAAAAElFTkSuQmCC";
            byte[] image = Convert.FromBase64String(BRIROREN_Logo_base64);
            AlternateView altHtml = AlternateView.CreateAlternateViewFromString(Nachricht, null, "text/html");

            LinkedResource imgInc = new LinkedResource(new System.IO.MemoryStream(image), "image/jpeg");
            // The HTML in Nachricht can show the image with src="cid:companylogo", so this id must
            // match that reference.
            imgInc.ContentId = "companylogo";
            altHtml.LinkedResources.Add(imgInc);

            mails.AlternateViews.Add(altHtml);

            using SmtpClient mail = new SmtpClient(Server, Port);
            bool mitAnmeldung = false;
            // An empty user sends without login and without SSL; a null user throws here.
            if ((User.Length > 0) && (User != String.Empty))
            {
                mail.Credentials = new NetworkCredential(User, Passwort);
                mitAnmeldung = true;
            }
            // The value is in milliseconds, so the synchronous send gets 20 seconds.
            mail.Timeout = 20000;
            mail.EnableSsl = mitAnmeldung; 
            // Send blocks, and any SMTP failure reaches the caller as an exception.
            mail.Send(mails);
        }

    }
}
