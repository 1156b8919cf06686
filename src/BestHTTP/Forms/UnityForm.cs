/*
 * Adapts a Unity WWWForm to the library's form base: CopyFrom builds the WWWForm from generic
 * fields, GetData returns its encoded body, and PrepareRequest copies its Content-Type onto the
 * request, so Form must be set before either of the last two runs.
 */
using System;
using UnityEngine;

namespace BestHTTP.Forms
{
/// <summary>
/// This is a wrapper class around UnityEngine's WWWForm.
/// </summary>
public sealed class UnityForm : HTTPFormBase
{
	/// <summary>
	/// Return the internal WWWFOrm object.
	/// </summary>
	public UnityEngine.WWWForm Form
	{
		get { return _form; }
		set { _form = value; }
	}

	private WWWForm _form;

	public UnityForm()
	{
	}

	public UnityForm(WWWForm _form)
	{
		Form = _form;
	}


	public override void CopyFrom (HTTPFormBase from)
	{
		Fields = from.Fields;
		IsChanged = true;

		// Fields are converted only when no WWWForm exists yet; a supplied Form keeps its own
		// content even though Fields is replaced.
		if (Form == null)
		{
			Form = new UnityEngine.WWWForm();

			if (Fields != null)
				for (int i = 0; i < Fields.Count; ++i)
				{
					HTTPFieldData field = Fields[i];
					// Text takes priority over binary, and a field with neither is still added as
					// text.
					if (!string.IsNullOrEmpty(field.Text) || field.Binary == null)
						Form.AddField(field.Name, field.Text, field.Encoding);
					else
						Form.AddBinaryData(field.Name, field.Binary, field.FileName, field.MimeType);
				}
		}
	}

	public override byte[] GetData ()
	{
		return Form.data;
	}

	public override void PrepareRequest(HTTPRequest request)
	{
		// Falls back to url-encoded when the WWWForm reports no Content-Type of its own.
		if (Form.headers.ContainsKey("Content-Type"))
			request.SetHeader("Content-Type", Form.headers["Content-Type"]);
		else
			request.SetHeader("Content-Type", "application/x-www-form-urlencoded");
	}
}

}
