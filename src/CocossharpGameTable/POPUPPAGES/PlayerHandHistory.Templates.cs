namespace WelmeRa.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>The round row's page (its converters are looked up there first) and the row of each player's action in a round.</summary>
    public partial class PlayerHandHistory
    {
        private sealed partial class RoundItemTemplate
        {
            internal object root;
        }

        /// <summary>A player's action in a round, by the page's template (CreateHandHistoryItemTemplate).</summary>
        private sealed class ActionItemTemplate
        {
            internal object root;

            internal object LoadDataTemplate() => ((PlayerHandHistory)root).CreateHandHistoryItemTemplate().CreateContent();
        }
    }
}
