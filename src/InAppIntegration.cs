/*
 * Declares an empty MonoBehaviour that imports Unity Purchasing and LitJson.
 */
using UnityEngine;
using UnityEngine.Purchasing;

using LitJson;
public class InAppIntegration : MonoBehaviour  
{
}
