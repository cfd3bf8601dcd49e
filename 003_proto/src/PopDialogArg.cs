/*
 * Settings for a popup dialog: title, button texts, message and callbacks, plus two settable flags
 * for closability and Android back-button handling.
 */
using System;

public class PopDialogArg
{
    public PopDialogArg(string title, string ok, string cancel, string msg,
        Action onok, Action oncancel = null)
    {
        Title = title;
        OkText = ok;
        CancelText = cancel;
        Msg = msg;

        OnOk = onok;
        OnCancel = oncancel;
        IsAndroidReturnable = true;
    }

    /// <summary>
    /// Single-button form: the argument order here is title, msg, ok, unlike the full constructor;
    /// CancelText becomes empty and OnCancel null.
    /// </summary>
    public PopDialogArg(string title, string msg, string ok, Action onok = null)
        : this(title, ok, String.Empty, msg, onok, null)
    {
    }

    public string Title { get; private set; }
    public string OkText { get; private set; }
    public string CancelText { get; private set; }
    public string Msg { get; private set; }
    public Action OnOk { get; private set; }
    public Action OnCancel { get; private set; }
    /// <summary>
    /// Defaults to false, since neither constructor sets it.
    /// </summary>
    public bool IsClosable { get; set; }
    public bool IsAndroidReturnable { get; set; }
}
