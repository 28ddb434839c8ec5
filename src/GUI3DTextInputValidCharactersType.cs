using UnityEngine;

/// <summary>
/// Custom is 99, leaving room for more preset sets.
/// </summary>
public enum GUI3DTextInputValidCharactersType
{
    // valid characters are: a-zA-Z0-9-= []\;',./ !@#$%^&*()_+{}|:“<>?
    AlphaNumericSymbols,
    // valid characters are: a-zA-Z0-9
    AlphaNumeric,
    // valid characters are: a-zA-Z
    Alpha,
    // valid characters are:  0-9
    Numeric,
    // valid characters are: list provided by user
    Custom = 99,
}
