/*
 * Service contract that returns the product name as a string.
 */
using UnityEngine;

public interface ProductInfoService
{
    string GetProductName();
}
