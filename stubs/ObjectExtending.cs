// Stand-in for the Galralin framework: the base of objects with extra properties.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Ixtetor.Galralin.Data;

namespace Ixtetor.Galralin.ObjectExtending;

[Serializable]
public class ExtensibleObject : IHasExtraProperties, IValidatableObject
{
    public Dictionary<string, object> ExtraProperties { get; protected set; } = new Dictionary<string, object>();

    /// <summary>
    /// The stand-in defines no rules for extra properties, so they give no errors.
    /// </summary>
    public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
    {
        return Array.Empty<ValidationResult>();
    }
}
