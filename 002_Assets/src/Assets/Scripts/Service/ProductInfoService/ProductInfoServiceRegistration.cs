/*
 * Adds nothing beyond its generic base registration, typed to ProductInfoService.
 */
using QuameVio.Service;

public class ProductInfoServiceRegistration : GenericMBServiceRegistration<ProductInfoService>
{

}
