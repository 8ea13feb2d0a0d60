/*
 * Declares an empty class, so only its type can carry meaning.
 */
namespace Zalvotia.Ics.Weighbridge.Localization;

public class WeighbridgeResource;
