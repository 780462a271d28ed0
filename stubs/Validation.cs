// Stand-in for the Galralin framework: object validation over System.ComponentModel.DataAnnotations.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Ixtetor.Galralin.DependencyInjection;
using Ixtetor.Galralin.Modularity;

namespace Ixtetor.Galralin.Validation;

public interface IObjectValidator
{
    Task<List<ValidationResult>> GetErrorsAsync(object validatingObject, string name, bool allowNull);
}

public class ObjectValidator : IObjectValidator, ITransientDependency
{
    public Task<List<ValidationResult>> GetErrorsAsync(object validatingObject, string name, bool allowNull)
    {
        var errors = new List<ValidationResult>();
        if (validatingObject == null)
        {
            if (!allowNull)
            {
                errors.Add(new ValidationResult($"{name} is null", new[] { name }));
            }
            return Task.FromResult(errors);
        }

        Validator.TryValidateObject(validatingObject, new ValidationContext(validatingObject), errors, validateAllProperties: true);
        return Task.FromResult(errors);
    }
}

/// <summary>
/// Its assembly's ObjectValidator is registered when the module is loaded.
/// </summary>
public class GalralinValidationModule : GalralinModule
{
}
