/*
 * Helpers that turn Pocket Outlook contacts into ContactItem records and start calls, SMS and
 * e-mail from the device UI. Calls and SMS run only when PhoneAvailable is true, and they pass the
 * number through FormatPhoneNr first. E-mail goes straight to the messaging compose form. All
 * three message actions catch any exception and show its message in a German error box, and SMS
 * and e-mail show the wait cursor until the compose form call returns.
 */
namespace sydaNia.MobileLib.Contacts
{
	using InTheHand.WindowsMobile.Telephony;
	using sydaNia.MobileLib.BusinessObjects;
	using System;
	using System.IO;
	using System.Windows.Forms;
	using InTheHand.WindowsMobile.PocketOutlook;

	public class Utils
	{
		/// <summary>
		/// Phone calls and SMS do nothing when the device's \Windows\phone.dll is absent; e-mail
		/// does not check it.
		/// </summary>
		public static bool PhoneAvailable
		{
			get { return File.Exists(Path.Combine(Path.Combine(Storage.DeviceRoot, "Windows"), "phone.dll")); }
		}

		internal static void CopyContact(Contact aNewContact, Contact anOldContact, bool enablePicture)
		{
			CopyContact(aNewContact, anOldContact, enablePicture, false, false);
		}

		internal static void CopyContact(Contact aNewContact, Contact anOldContact, bool enablePicture,
			bool aBirthdayNone, bool anAnniversaryNone)
		{
			aNewContact = anOldContact.Copy();
		}

		/// <summary>
		/// Builds a ContactItem keyed by the PIM item id and copies name, address, phone and e-mail
		/// fields across, returning true when all of them are copied. A NullReferenceException or
		/// PocketOutlookException while copying makes it return false, but ci still holds the
		/// partly filled item, so callers must check the result.
		/// </summary>
		internal static bool CreateContactItem(Contact aPIMContact, out ContactItem ci)
		{
			ci = new ContactItem(aPIMContact.ItemId.Value.ToString());
			try
			{
				ci.ContactType = ContactItem.ContactTypes.PIMContact;
				ci.Source = "PIM";
				ci.SourceID = ci.ID;
				ci.Company = Utility.CheckNullString(aPIMContact.CompanyName, null);
				ci.FirstName = Utility.CheckNullString(aPIMContact.FirstName, null);
				ci.Name1 = Utility.CheckNullString(aPIMContact.LastName, null);
				// FileAs goes into Name2 only when it differs from the company; a null FileAs
				// throws here and ends in the false return.
				if (!aPIMContact.FileAs.Equals(ci.Company))
				{
					ci.Name2 = aPIMContact.FileAs;
				}
				ci.Position = Utility.CheckNullString(aPIMContact.JobTitle, null);
				ci.Craft = Utility.CheckNullString(aPIMContact.Categories, null);
				ci.Salutation = Utility.CheckNullString(aPIMContact.Title, null);
				ci.Title = Utility.CheckNullString(aPIMContact.Suffix, null);
				// The non-short-circuit & makes all four business assignments run. Only when each
				// of them is null does the item take the home address instead, so a contact with
				// only a business city keeps that city and leaves the other business fields null.
				if ((((ci.Street = Utility.CheckNullString(aPIMContact.BusinessAddressStreet, null)) == null) &
				     ((ci.ZIP = Utility.CheckNullString(aPIMContact.BusinessAddressPostalCode, null)) == null)) &
				    ((((ci.City = Utility.CheckNullString(aPIMContact.BusinessAddressCity, null)) == null) &
				      ((ci.Country = Utility.CheckNullString(aPIMContact.BusinessAddressCountry, null)) == null))))
				{
					ci.Street = Utility.CheckNullString(aPIMContact.HomeAddressStreet, null);
					ci.ZIP = Utility.CheckNullString(aPIMContact.HomeAddressPostalCode, null);
					ci.City = Utility.CheckNullString(aPIMContact.HomeAddressCity, null);
					ci.Country = Utility.CheckNullString(aPIMContact.HomeAddressCountry, null);
				}
				ci.Phone = Utility.CheckNullString(aPIMContact.BusinessTelephoneNumber, null);
				ci.Phone2 = Utility.CheckNullString(aPIMContact.Business2TelephoneNumber, null);
				ci.Phone3 = Utility.CheckNullString(aPIMContact.HomeTelephoneNumber, null);
				ci.Fax = Utility.CheckNullString(aPIMContact.BusinessFaxNumber, null);
				ci.Mobile = Utility.CheckNullString(aPIMContact.MobileTelephoneNumber, null);
				ci.eMail = Utility.CheckNullString(aPIMContact.Email1Address, null);
				ci.eMail2 = Utility.CheckNullString(aPIMContact.Email2Address, null);
				return true;
			}
			catch (NullReferenceException)
			{
			}
			catch (PocketOutlookException)
			{
			}
			return false;
		}

		/// <summary>
		/// Returns false and leaves the number unchanged for null or empty input; otherwise it
		/// swaps every slash for a hyphen, e.g. 12/34/56 becomes 12-34-56, and returns true.
		/// </summary>
		public static bool FormatPhoneNr(ref string aPhoneNr)
		{
			if (string.IsNullOrEmpty(aPhoneNr))
			{
				return false;
			}
			aPhoneNr = aPhoneNr.Replace('/', '-');
			return true;
		}

		/// <summary>
		/// Dials only when the phone DLL exists and the number is non-empty; with bAsk set, the
		/// call starts only after the user answers yes to the German prompt.
		/// </summary>
		public static void StartPhoneTalk(string aPhoneNr, bool bAsk)
		{
			if (PhoneAvailable)
			{
				try
				{
					if (FormatPhoneNr(ref aPhoneNr)
						&&
						(!bAsk ||
						 MsgBox.AskYesNo(aPhoneNr + "\r\nanrufen?", true, "Ja", "Nein")))
					{
						Phone phone = new Phone();
						phone.Talk(aPhoneNr);
					}
				}
				catch (Exception exception)
				{
					MessageBox.Show("Fehler beim Aufbau der Telefonverbindung!\r\n" + exception.Message, "Fehler",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Opens the SMS compose form on the session's SMS account with the number and text
		/// prefilled; the Outlook session is disposed as soon as that call returns. Without the
		/// phone DLL or with an empty number, no form is shown.
		/// </summary>
		internal static void CreateSMSMessage(string aRecipientPhoneNr, string aMessage)
		{
			if (PhoneAvailable)
			{
				WaitCursor.Show(true);
				try
				{
					if (FormatPhoneNr(ref aRecipientPhoneNr))
					{
						using (OutlookSession session = new OutlookSession())
						{
							MessagingApplication.DisplayComposeForm(session.SmsAccount.Name, aRecipientPhoneNr, aMessage);
						}
					}
				}
				catch (Exception exception)
				{
					WaitCursor.Show(false);
					MessageBox.Show("Fehler beim Erstellen einer Textnachricht!\r\n" + exception.Message, "Fehler",
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
				finally
				{
					WaitCursor.Show(false);
				}
			}
		}

		public static void CreateEMailMessage(string aEmailAccount, string aEMailAddress, string aSubject,
			string aMessage, string [] aAttachments)
		{
			WaitCursor.Show(true);
			try
			{
				// A null or empty account name skips the compose form without any message.
				if (!string.IsNullOrEmpty(aEmailAccount))
				{
					MessagingApplication.DisplayComposeForm(aEmailAccount, aEMailAddress, aSubject,
						aMessage, aAttachments);
				}
			}
			catch (Exception exception)
			{
				WaitCursor.Show(false);
				MessageBox.Show("Fehler beim Erstellen einer EMail-Nachricht!\r\n" + exception.Message, "Fehler",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				WaitCursor.Show(false);
			}
		}
	}
}
