/*
 * Registers LocalizationService through the generic base, with no settings of its own.
 */
using UnityEngine;

public class LocalizationServiceRegistration : GenericMBServiceRegistration<LocalizationService> {
}
