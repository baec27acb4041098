using System;
using System.Collections;
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects
{
	public class ContactItem : BaseItem
	{
		/// <summary>
		/// Comparison for sorting by company/name
		/// </summary>
		public static Comparison<ContactItem> CompanyComparison = delegate(ContactItem x, ContactItem y)
			{
				// A null aNullText makes contacts without company or name compare as null, and the
				// comparer sorts null before any text, so these contacts come first. Equal
				// companies fall back to the name.
				int result = CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedCompany(null), y.GetCombinedCompany(null));
				return result == 0
					? CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedName(null), y.GetCombinedName(null))
					: result;
			};
		/// <summary>
		/// Comparison for sorting by name/company
		/// </summary>
		public static Comparison<ContactItem> NameComparison = delegate(ContactItem x, ContactItem y)
			{
				// Same rule as CompanyComparison with the keys swapped: name first, then company
				// as the tie-breaker.
				int result = CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedName(null), y.GetCombinedName(null));
				return result == 0
					? CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedCompany(null), y.GetCombinedCompany(null))
					: result;
			};

		public enum ContactTypes
		{
			PIMContact,
			PRPContact
		}
		public ContactItem.ContactTypes ContactType = ContactTypes.PRPContact;
		public string Company;
		public string Craft;
		public string Salutation;
		public string Title;
		public string Position;
		public string FirstName;
		public string Name1;
		public string Name2;
		public string Street;
		public string Country;
		public string ZIP;
		public string City;
		public string Phone;
		public string Phone2; // Tel. priv.
		public string Phone3; // Tel. dienstl.
		public string Fax;
		public string Mobile;
		public string eMail;
		public string eMail2;
		public string Source;
		/// <summary>
		/// Schlüssel im Datensatz der im Source liegt
		/// </summary>
		public string SourceID;
		/// <summary>
		/// Lists of the functions and crafts which this contact has in this project
		/// Maybe more than one because he may be used with different functions (or crafts)
		/// and may have too different projectaddresses
		/// </summary>
		public List<string> ProjectFunctions;
		public List<string> ProjectCrafts;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		public ContactItem(string id)
			: base(id)
		{

		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="tag"></param>
		public ContactItem(string id, object tag)
			: base(id, tag)
		{
		}
		/// <summary>
		/// Combines the properties Name1 and FirstName
		/// </summary>
		/// <param name="aNullText">string that will be returned if Name1 and FirstName are null</param>
		/// <returns>Returns the combined strings in format >Name1<, >FirstName</returns>
		public string GetCombinedName(string aNullText)
		{
			// Empty counts as missing. Example: Name1 "Meier" and FirstName "Anna" give "Meier,
			// Anna". Name1 alone gives "Meier". aNullText is returned only when both are empty.
			return string.IsNullOrEmpty(this.Name1)
				? (string.IsNullOrEmpty(this.FirstName) ? aNullText : this.FirstName)
				: (string.IsNullOrEmpty(this.FirstName) ? this.Name1 : string.Format("{0}, {1}", this.Name1, this.FirstName));
		}
		/// <summary>
		/// Combines the properties Salutation, Title, FirstName and Name
		/// </summary>
		/// <param name="aNullText">string that will be returned if all values of properties are null</param>
		/// <returns>Returns the combined strings</returns>
		public string GetCombinedFullName(string aNullText)
		{
			// Each present part brings its own trailing space, so missing parts leave no double
			// blanks before Name1.
			string result = string.IsNullOrEmpty(this.Salutation) ? null : this.Salutation + " ";
			result += string.IsNullOrEmpty(this.Title) ? null : this.Title + " ";
			result += string.IsNullOrEmpty(this.FirstName) ? null : this.FirstName + " ";
			result += this.Name1;
			return string.IsNullOrEmpty(result) ? aNullText : result;
		}
		/// <summary>
		/// Combines the properties Company and Name2
		/// </summary>
		/// <param name="aNullText">string that will be returned if Company and Name2 are null</param>
		/// <returns>Returns the combined strings in format >Company<, >Name2<</returns>
		public string GetCombinedCompany(string aNullText)
		{
			// Company and Name2 are joined by a blank with no comma. Example: "Bau GmbH" and
			// "Nord" give "Bau GmbH Nord".
			return string.IsNullOrEmpty(this.Company)
				? (string.IsNullOrEmpty(this.Name2) ? aNullText : this.Name2)
				: (string.IsNullOrEmpty(this.Name2) ? this.Company : string.Format("{0} {1}", this.Company, this.Name2));
		}
		/// <summary>
		/// Returns the first non-null telefon number from properties Phone and Phone2 and Phone3
		/// </summary>
		/// <returns></returns>
		public string GetFirstPhoneNumber()
		{
			// Only null falls through to the next number. An empty Phone is returned as it is, and
			// Mobile is not considered.
			return this.Phone ?? this.Phone2 ?? this.Phone3;
		}
		/// <summary>
		/// Returns if Phone and Phone2 and Phone3 and Mobile do contain a any character string
		/// </summary>
		/// <returns>true or false</returns>
		public bool HasTelephoneNumber()
		{
			// True when at least one of the four numbers, Mobile included, is non-empty.
			return !(string.IsNullOrEmpty(this.Phone) && string.IsNullOrEmpty(this.Mobile) && string.IsNullOrEmpty(this.Phone2) && string.IsNullOrEmpty(this.Phone3));
		}
		/// <summary>
		/// Check if this contact contains a specific text
		/// </summary>
		/// <param name="aSearchText"></param>
		/// <returns></returns>
		public bool ContainsTextWithoutNullCheck(string aSearchText)
		{
			// Unlike ContainsText, this also searches the ProjectFunctions and ProjectCrafts
			// lists, and it does not reject an empty search text itself.
			if (!(BaseItem.ContainsText(this.Company, aSearchText)
				|| BaseItem.ContainsText(this.Name1, aSearchText)
				|| BaseItem.ContainsText(this.FirstName, aSearchText)
				|| BaseItem.ContainsText(this.Name2, aSearchText)
				|| BaseItem.ContainsText(Phone, aSearchText)
				|| BaseItem.ContainsText(Phone2, aSearchText)
				|| BaseItem.ContainsText(Phone3, aSearchText)
				|| BaseItem.ContainsText(this.Mobile, aSearchText)
				|| BaseItem.ContainsText(this.Position, aSearchText)
				|| BaseItem.ContainsText(this.ProjectFunctions, aSearchText)
				|| BaseItem.ContainsText(this.Craft, aSearchText)
				|| BaseItem.ContainsText(this.ProjectCrafts, aSearchText)
				|| BaseItem.ContainsText(this.ZIP, aSearchText)
				|| BaseItem.ContainsText(this.City, aSearchText)
                || BaseItem.ContainsText(this.Street, aSearchText)
                || BaseItem.ContainsText(this.Country, aSearchText)))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Check if this contact contains a specific text
		/// </summary>
		/// <param name="aSearchText"></param>
		/// <returns></returns>
		public bool ContainsText(string aSearchText)
		{
			// An empty search text matches nothing, so clearing the filter must be handled by the
			// caller.
			if (string.IsNullOrEmpty(aSearchText))
			{
				return false;
			}
			return (BaseItem.ContainsText(this.Company, aSearchText)
				|| BaseItem.ContainsText(this.Name1, aSearchText)
				|| BaseItem.ContainsText(this.FirstName, aSearchText)
				|| BaseItem.ContainsText(this.Name2, aSearchText)
				|| BaseItem.ContainsText(Phone, aSearchText)
				|| BaseItem.ContainsText(Phone2, aSearchText)
				|| BaseItem.ContainsText(Phone3, aSearchText)
				|| BaseItem.ContainsText(this.Mobile, aSearchText)
				|| BaseItem.ContainsText(this.Position, aSearchText)
				|| BaseItem.ContainsText(this.Craft, aSearchText)
				|| BaseItem.ContainsText(this.ZIP, aSearchText)
				|| BaseItem.ContainsText(this.City, aSearchText)
                || BaseItem.ContainsText(this.Street, aSearchText)
                || BaseItem.ContainsText(this.Country, aSearchText));
		}
		public override string ToString()
		{
			// "-" stands in for a missing part. Example: a contact without company gives "Meier,
			// Anna|-".
			return string.Format("{0}|{1}", this.GetCombinedName("-"), this.GetCombinedCompany("-"));
		}
	}
}
