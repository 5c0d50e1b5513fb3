// Stand-in for the Play Games plug-in: the events that answer a sign-in on a later frame.
using System;

namespace Prime31;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent, authenticationFailedEvent;

	internal static void AnswerSignIn()
	{
		PlayGameServices._signedIn = !PlayGameServices.refuse;
		if(PlayGameServices._signedIn)
		{
			if(authenticationSucceededEvent != null) authenticationSucceededEvent("player");
		}
		else if(authenticationFailedEvent != null) authenticationFailedEvent("sign-in refused");
	}
}
