/*
 * Marker type that names the localization resource GalralinIdentityDeviceAbstractions.
 */
using Ixtetor.Galralin.Localization;

namespace Ixtetor.Galralin.IdentityDevice.Localization;

[LocalizationResourceName("GalralinIdentityDeviceAbstractions")]
public class GalralinIdentityDeviceAbstractionsResource
{
}
