using System;
using System.Collections.Generic;
using System.Windows.Forms;

using sydaNia.MobileLib;


namespace sydaNia.Mobile
{
  /// <summary>
  /// Caches at most one form per concrete type, so Create returns the same instance until
  /// DisposeForms removes it.
  /// </summary>
  public static class FormFactory
  {
    // List of opened windows.
    static Dictionary<Type, Form> forms = new Dictionary<Type, Form>();

    /// <summary>
    /// Creates and adds specified form to list of opened windows.
    /// </summary>
    public static FormType Create<FormType>() where FormType : Form, new()
    {
      Form form;
      if (!forms.TryGetValue(typeof(FormType), out form))
      {
        try
        {
          WaitCursor.Show(true);
          form = new FormType();
          forms.Add(typeof(FormType), form);
        }
        finally
        {
          WaitCursor.Show(false);
        }
      }
      // The cast goes through object because the cache holds Form and FormType is a generic type
      // parameter.
      return (FormType)(object)form;
    }

    /// <summary>
    /// Returns specified form from list of open windows.
    /// </summary>
    public static FormType Get<FormType>() where FormType : Form
    {
      Form form;
      if (forms.TryGetValue(typeof(FormType), out form))
      {
        return (FormType)(object)form;
      }
      return default(FormType);
    }

    /// <summary>
    /// Destroys all opened windows except specified.
    /// </summary>
    public static bool DisposeForms(Form @this)
    {
      bool ret_val = false;
      List<Form> destroy = new List<Form>();

      foreach (Form form in forms.Values)
      {
        // Only hidden forms other than the caller are disposed; a visible form stays cached and
        // usable.
        if ((form != @this) && (!form.Visible))
        {
          destroy.Add(form);
        }
      }

      // Removal happens in a second pass because the dictionary cannot be modified while its
      // values are enumerated.
      foreach (Form form in destroy)
      {
        forms.Remove(form.GetType());
        form.Dispose();
        ret_val = true;
      }
      destroy.Clear();
      destroy = null;

      // Returns true only when at least one form was disposed.
      System.GC.Collect();
      return ret_val;
    }
  }
}
