using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiLogInStrings
{
	public LocaleString _DuplicateEmail;
	public LocaleString _DuplicateUserName;
	public LocaleString _Error;
	public LocaleString _InvalidDOB;
	public LocaleString _InvalidEmail;
	public LocaleString _InvalidFirstName;
	public LocaleString _InvalidPassword;
	public LocaleString _InvalidPasswordLength;
	public LocaleString _InvalidUserName;
	public LocaleString _WhyRegisterHeader;
	public LocaleString _WhyToRegister;
}
