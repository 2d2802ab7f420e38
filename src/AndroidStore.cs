/*
 * Names two Android app stores, Google and Amazon, as choices.
 */
using UnityEngine;

public enum AndroidStore
{
    Google,
    Amazon
}
