/*
 * Lets a component report the base class Type it is registered under.
 */
using System;

public interface IRegisteredComponent
{
	Type GetRegisteredComponentBaseClassType();
}
