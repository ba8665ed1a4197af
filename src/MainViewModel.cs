using System.Collections.ObjectModel;

namespace Numbered
{
    /// <summary>
    /// One item for each base that the page converts between; empty until LoadData has run.
    /// </summary>
    public class MainViewModel
    {
        public MainViewModel()
        {
            this.Items = new ObservableCollection<ItemViewModel>();
        }

        /// <summary>
        /// A collection for ItemViewModel objects.
        /// </summary>
        public ObservableCollection<ItemViewModel> Items { get; private set; }

        /// <summary>
        /// False until LoadData has run.
        /// </summary>
        public bool IsDataLoaded { get; private set; }

        /// <summary>
        /// Creates and adds an ItemViewModel for each base to the Items collection.
        /// </summary>
        public void LoadData()
        {
            this.Items.Add(new ItemViewModel() { LineOne = "Dec", LineTwo = "Decimal", LineThree = "Base 10" });
            this.Items.Add(new ItemViewModel() { LineOne = "Bin", LineTwo = "Binary", LineThree = "Base 2" });
            this.Items.Add(new ItemViewModel() { LineOne = "Hex", LineTwo = "Hexadecimal", LineThree = "Base 16" });

            this.IsDataLoaded = true;
        }
    }
}
