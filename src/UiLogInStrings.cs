/*
 * One set of messages, each a LocaleString with its English text; UiLogIn keeps one static
 * instance, hands it out through GetStrings and uses _LoginFailed and _Error itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The log-in and register pages' messages.
public class UiLogInStrings
{
	public LocaleString _DuplicateEmail = new LocaleString("This e-mail is already registered. Log in with its password.");
	public LocaleString _DuplicateUserName = new LocaleString("This player name is taken. Please choose another one.");
	public LocaleString _Error = new LocaleString("Something went wrong. Please try again.");
	public LocaleString _InvalidDOB = new LocaleString("Please enter a valid date of birth.");
	public LocaleString _InvalidEmail = new LocaleString("Please enter a valid e-mail address.");
	public LocaleString _InvalidFirstName = new LocaleString("The player name may hold only letters, digits and _.");
	public LocaleString _InvalidPassword = new LocaleString("Please enter a valid password.");
	/// <summary>
	/// The minimum length is written into the message itself, so the text has to be kept in step
	/// with the length rule by hand.
	/// </summary>
	public LocaleString _InvalidPasswordLength = new LocaleString("The password must be at least 6 characters long.");
	public LocaleString _InvalidUserName = new LocaleString("Please enter a valid player name.");
	public LocaleString _LoginFailed = new LocaleString("The e-mail or the password is wrong.");
	public LocaleString _WhyRegisterHeader = new LocaleString("Why register?");
	public LocaleString _WhyToRegister = new LocaleString("Registered players keep their coins and progress.");
}
