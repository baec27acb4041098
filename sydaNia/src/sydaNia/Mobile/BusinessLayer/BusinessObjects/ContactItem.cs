using System;
using System.Collections.Generic;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects {
    /// <summary>
    /// Herstellerdaten.
    /// </summary>
    public class ContactItem : BaseItem {
        private string m_Company;
        private string m_Craft;

        private string m_Salutation;
        private string m_Title;

        private string m_Position;
        private string m_FirstName;
        private string m_Name1;
        private string m_Name2;
        
        private string m_Street;
        private string m_Country;
        private string m_Zip;
        private string m_City;

        private string m_Phone;
        private string m_Phone2;
        private string m_Phone3;
        private string m_Fax;
        private string m_Mobile;
        private string m_eMail;
        private string m_eMail2;

        /// <summary>
        /// Unterscheidet die Herkunft des Kontakts nach sydaNia-Mobile oder nach PIM.
        /// </summary>
        public enum ContactTypes {
            PIMContact = 0,
            PRPContact = 1
        }
        /// <summary>
        /// Contacts default to PRPContact unless the type is set explicitly.
        /// </summary>
        private ContactTypes m_contType = ContactTypes.PRPContact;
        private List<string> m_projFunction;
        private List<string> m_projCraft;

        /// <summary>
        /// Neues Herstellerdatenelement mit Vorangabe der ID.
        /// </summary>
        /// <param name="id">ID des Elements.</param>
        public ContactItem(string id)
            : base(id) { }

        /// <summary>
        /// Neues Herstellerdatenelement mit Vorangabe der ID und einer Referenz.
        /// </summary>
        /// <param name="id">ID des Elements.</param>
        /// <param name="tag">Referenz des Elements.</param>
        public ContactItem(string id, object tag)
            : base(id, tag) { }

        /// <summary>
        /// Firma.
        /// </summary>
        public string Company { get => m_Company; set => m_Company = value; }
        /// <summary>
        /// Gewerk.
        /// </summary>
        public string Craft { get => m_Craft; set => m_Craft = value; }
        /// <summary>
        /// Anrede.
        /// </summary>
        public string Salutation { get => m_Salutation; set => m_Salutation = value; }
        /// <summary>
        /// Titel.
        /// </summary>
        public string Title { get => m_Title; set => m_Title = value; }
        /// <summary>
        /// Position.
        /// </summary>
        public string Position { get => m_Position; set => m_Position = value; }
        /// <summary>
        /// Vorname.
        /// </summary>
        public string FirstName { get => m_FirstName; set => m_FirstName = value; }
        /// <summary>
        /// Nachname.
        /// </summary>
        public string Name1 { get => m_Name1; set => m_Name1 = value; }
        /// <summary>
        /// Zusatzfirma.
        /// </summary>
        public string Name2 { get => m_Name2; set => m_Name2 = value; }
        /// <summary>
        /// Straße.
        /// </summary>
        public string Street { get => m_Street; set => m_Street = value; }
        /// <summary>
        /// Land.
        /// </summary>
        public string Country { get => m_Country; set => m_Country = value; }
        /// <summary>
        /// Postleitzahl.
        /// </summary>
        public string ZIP { get => m_Zip; set => m_Zip = value; }
        /// <summary>
        /// Stadt.
        /// </summary>
        public string City { get => m_City; set => m_City = value; }
        /// <summary>
        /// Telefon1.
        /// </summary>
        public string Phone { get => m_Phone; set => m_Phone = value; }
        /// <summary>
        /// Telefon2.
        /// </summary>
        public string Phone2 { get => m_Phone2; set => m_Phone2 = value; }
        /// <summary>
        /// Telefon3.
        /// </summary>
        public string Phone3 { get => m_Phone3; set => m_Phone3 = value; }
        /// <summary>
        /// Fax.
        /// </summary>
        public string Fax { get => m_Fax; set => m_Fax = value; }
        /// <summary>
        /// Mobil.
        /// </summary>
        public string Mobile { get => m_Mobile; set => m_Mobile = value; }
        /// <summary>
        /// eMail.
        /// </summary>
        public string eMail { get => m_eMail; set => m_eMail = value; }
        /// <summary>
        /// eMail2.
        /// </summary>
        public string eMail2 { get => m_eMail2; set => m_eMail2 = value; }
        /// <summary>
        /// Der Kontakttyp.
        /// </summary>
        public ContactTypes ContactType { get => m_contType; set => m_contType = value; }
        /// <summary>
        /// Liste der Ausführungsfunktion zum Kontakt.
        /// </summary>
        public List<string> ProjectFunction { get => m_projFunction; set => m_projFunction = value; }
        /// <summary>
        /// Liste der Ausführungsgewerke zum Kontakt.
        /// </summary>
        public List<string> ProjectCraft { get => m_projCraft; set => m_projCraft = value; }

        /// <summary>
        /// Erzeugt den zusammengesetzten Namen aus Nachname und Vorname.
        /// </summary>
        /// <param name="aNullText">Text der zurückgegeben wird, wenn kein Nachname und Vorname vorhanden ist.</param>
        public string GetCombinedName(string aNullText) {
            // Only null is checked, so empty strings pass through. Example: Name1 "" and FirstName
            // "Anna" give ", Anna".
            if (Name1 == null) {
                if (FirstName == null)
                    return aNullText;
                else
                    return FirstName;
            } else {
                if (FirstName == null)
                    return Name1;
                else
                    return string.Format("{0}, {1}", Name1, FirstName);
            }
        }

        public string GetCombinedFullName(string aNullText) {
            // A null part adds nothing, and a space follows each present part except Name1.
            // Example: Salutation "Herr" and Name1 "Maier" give "Herr Maier". With Name1 null the
            // result keeps a trailing space, as in "Herr ". aNullText is returned only when every
            // part is null or empty.
            string vFullName = (Salutation == null ? null : Salutation + " ")
                + (Title == null ? null : Title + " ")
                + (FirstName == null ? null : FirstName + " ")
                + Name1;
            return string.IsNullOrEmpty(vFullName) ? aNullText : vFullName;
        }

        /// <summary>
        /// Holt die erste vorkommende Telefonnummer.
        /// </summary>
        public string GetFirstPhoneNumber() {
            // Mobile is not considered here, while HasTelephoneNumber counts it. So this can
            // return null even when HasTelephoneNumber is true.
            return
                Phone ??
                Phone2 ??
                Phone3 ??
                null;
        }

        /// <summary>
        /// Ermittelt, ob eine Telefonnummer vorkommt.
        /// </summary>
        public bool HasTelephoneNumber() {
            return Phone != null || Mobile != null || Phone2 != null || Phone3 != null;
        }

        /// <summary>
        /// Erzeugt den zusammengesetzten String aus Firma. Sind beide Formate vorhanden, wird der Firma
        /// ein senkrechter Strich |, gefolgt von Name2, angehangen.
        /// </summary>
        /// <param name="aNullText">Text der zurückgegeben wird, wenn keine Firma, Name2 vorhanden ist.</param>
        public string GetCombinedCompany(string aNullText) {
            // Example: Company "Bau" and Name2 "Süd" give "Bau|Süd". Only null falls back to
            // aNullText; empty strings are returned as they are.
            if (Company == null) {
                if (Name2 == null)
                    return aNullText;
                else
                    return Name2;
            } else {
                if (Name2 == null)
                    return Company;
                else
                    return string.Format("{0}|{1}", Company, Name2);
            }
        }

        /// <summary>
        /// Vergleicht den aufrufenden Herstellerdatensatz der Property-Werte auf den angegebenen Suchbegriff in den Properties:
        /// - Firma<br></br>
        /// - Vorname<br></br>
        /// - Nachname<br></br>
        /// - Abteilung<br></br>
        /// Liefert true, wenn der Suchbegriff innerhalb einer Property vorkommt.
        /// </summary>
        /// <param name="aSearchText">Suchstring.</param>
        public bool ContainsTextWithoutNullCheck(string aSearchText) {
            // True as soon as any field contains the text; the ProjectFunction and ProjectCraft
            // lists are searched too. A null search text makes IndexOf throw for any non-empty
            // field. An empty search text matches any non-empty field, because IndexOf returns 0
            // for it.
            if (!ContainsText(m_Company, aSearchText)
                && !ContainsText(m_Name1, aSearchText)
                && !ContainsText(m_FirstName, aSearchText)
                && !ContainsText(m_Name2, aSearchText)
                && !ContainsText(m_Phone, aSearchText)
                && !ContainsText(m_Phone2, aSearchText)
                && !ContainsText(m_Phone3, aSearchText)
                && !ContainsText(m_Mobile, aSearchText)
                && !ContainsText(m_Position, aSearchText)
                && !ContainsText(m_projFunction, aSearchText)
                && !ContainsText(m_Craft, aSearchText)
                && !ContainsText(m_projCraft, aSearchText)
                && !ContainsText(m_Zip, aSearchText)
                && !ContainsText(m_City, aSearchText)
                && !ContainsText(m_Street, aSearchText)
                && !ContainsText(m_Country, aSearchText)
                    )
                return false;

            return true;
        }

        public bool ContainsText(string aSearchText) {

            // A null or empty search text never matches. This overload searches only the string
            // fields, not the project function and craft lists.
            if (!string.IsNullOrEmpty(aSearchText)) {
                if (ContainsText(m_Company, aSearchText)
                    || ContainsText(m_Name1, aSearchText)
                    || ContainsText(m_FirstName, aSearchText)
                    || ContainsText(m_Name2, aSearchText)
                    || ContainsText(m_Phone, aSearchText)
                    || ContainsText(m_Phone2, aSearchText)
                    || ContainsText(m_Phone3, aSearchText)
                    || ContainsText(m_Mobile, aSearchText)
                    || ContainsText(m_Position, aSearchText)
                    || ContainsText(m_Craft, aSearchText)
                    || ContainsText(m_Zip, aSearchText)
                    || ContainsText(m_City, aSearchText)
                    || ContainsText(m_Street, aSearchText)
                    || ContainsText(m_Country, aSearchText)
                        ) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prüft, ob der angegebene Text die Zeichenkette aSearchText enthält. StringComparision-Option:
        /// InvariantCultureIgnoreCase
        /// </summary>
        /// <param name="aText">Die zu prüfende Zeichenkette.</param>
        /// <param name="aSearchText">Suchstring.</param>
        private static bool ContainsText(string aText, string aSearchText) {
            // A null or empty field never matches. The comparison ignores case and is
            // culture-invariant.
            return string.IsNullOrEmpty(aText) ? false : (aText.IndexOf(aSearchText, StringComparison.InvariantCultureIgnoreCase) > -1);
        }
        /// <summary>
        /// Prüft, ob einer der angegebenen Texte die Zeichenkette aSearchText enthält. StringComparision-Option:
        /// InvariantCultureIgnoreCase
        /// </summary>
        /// <param name="aList">Liste von Zeichenketten die zu prüfen sind.</param>
        /// <param name="aSearchText">Suchstring.</param>
        private static bool ContainsText(List<string> aList, string aSearchText) {
            if (aList != null) {
                try {
                    // A null entry in the list throws; the exception is caught and the whole list
                    // counts as no match, even if a later entry would match.
                    return aList.Exists(aText => aText.IndexOf(aSearchText, StringComparison.InvariantCultureIgnoreCase) > -1);
                } catch {
                }
            }

            return false;
        }
        /// <summary>
        /// Zusammenfassender Bezeichnername, der sich aus Nachname, Vorname und Firma zusammensetzt.
        /// </summary>
        public override string ToString() {
            // "-" stands in for a missing name or company. Example: "Maier, Anna|-".
            return string.Format("{0}|{1}", GetCombinedName("-"), GetCombinedCompany("-"));
        }
        /// <summary>
        /// Hash-Code des Elements.
        /// </summary>
        /// <returns>Hash-Code der Instanz.</returns>
        public override int GetHashCode() {
            // The hash depends only on ID, so two contacts with the same ID hash alike whatever
            // their other fields hold.
            return ID.GetHashCode();
        }

        /// <summary>
        /// Standard-Wert zum Sortieren der Elementkollektion.
        /// </summary>
        public static Comparison<ContactItem> CompanyComparison = delegate (ContactItem x, ContactItem y) {
            int vReturn;
            // Null is passed as the fallback, so contacts without company or Name2 compare as
            // null. CaseInsensitiveComparer orders null before any string. Ties fall back to the
            // combined name.
            vReturn = System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedCompany(null),
                        y.GetCombinedCompany(null));
            if (vReturn == 0)
                vReturn = System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(
                    x.GetCombinedName(null),
                    y.GetCombinedName(null));
            return vReturn;
        };
        /// <summary>
        /// Standard-Wert zum Sortieren der Elementkollektion.
        /// </summary>
        public static Comparison<ContactItem> NameComparison = delegate (ContactItem x, ContactItem y) {
            int vReturn;
            // Sorts by name first, with company as the tie-breaker. Contacts without any name
            // compare as null and come first.
            vReturn = System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(x.GetCombinedName(null),
                y.GetCombinedName(null));

            if (vReturn == 0)
                vReturn = System.Collections.CaseInsensitiveComparer.DefaultInvariant.Compare(
                            x.GetCombinedCompany(null),
                            y.GetCombinedCompany(null));
            return vReturn;
        };
    }
}
