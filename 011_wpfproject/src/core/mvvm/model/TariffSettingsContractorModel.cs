/*
 * Declares an empty model class in the MVVM model namespace.
 */
namespace wpf_project.core.mvvm.model
{
    public class TariffSettingsContractorModel
    {
    }
}
