/*
 * Declares PlayerDataStore, a class with no fields or methods.
 */
using UnityEngine;

public class PlayerDataStore
{
    
}
