/*
 * Builds one page of selectable options, with first-letter groups for filtering and a text search.
 * Each of the first constructor, UseFilter and UseSearch ends by calling Update, which cuts the
 * current page out of AllOptions. UseFilter and UseSearch replace AllOptions with a narrowed list,
 * so calling both applies both conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeBex.Contracts.Entities;
using ZenmeBex.Web.Models;

namespace ZenmeBex.Web.Areas.Mfp.Models
{
    public class ListSelectViewModel
    {
        public delegate Dictionary<string, string> ReloadData(Func<string> func);
        public ReloadData DoReloadData;

        public long Id { get; set; }

        public string Key { get; set; }

        public string Label { get; set; }

        public IList<MyListItem> AllOptions { get; protected set; }

        public IList<MyListItem> Options { get; protected set; }

        public IList<string> FirstLetters { get; set; }

        public string Filter { get; set; }

        public string Search { get; set; }

        public bool EnableNext { get; set; }

        public int Page { get; set; }

        private int ItemsPerPage { get; set; }

        public ListSelectViewModel(AbstractParameter setting, int page, int itemsPerPage)
        {
            Id = setting.Id;
            Key = setting.Key;
            Label = setting.Label;
            AllOptions = setting.SelectList;
            Page = page;
            ItemsPerPage = itemsPerPage;

            // The letters are computed from the full list before any filter runs, so the offered
            // groups do not change as filters are applied. They are distinct and sorted, then
            // packed into at most nine groups.
            FirstLetters = ListHelper.Pack(AllOptions.Select(e => e.Text.Substring(0, 1)).Distinct().OrderBy(e => e).ToList());

            Update();
        }

		/// <summary>
		/// This constructor takes an already-paged list and its letters as given. AllOptions stays
		/// null, Page stays 0 and EnableNext stays false, so UseFilter, UseSearch and Update cannot
		/// work on this instance.
		/// </summary>
		public ListSelectViewModel(ScanParameterConfiguration conf, IList<MyListItem> userlist, IList<string> firstletters)
		{
            Id = conf.Parameter.Id;
            Key = conf.Parameter.Key;
            Label = conf.Parameter.Title;

            FirstLetters = ListHelper.Pack(firstletters);

            Options = userlist;
		}

        /// <summary>
        /// filter: string containing list chars separated by character comma (,)
        /// </summary>
        /// <param name="filter"></param>
        public void UseFilter(string filter)
        {
            Filter = filter;
            if (!string.IsNullOrEmpty(filter))
            {
                // A filter is a packed group such as "A,B,C". An option is kept when its first
                // character equals one of the entries, compared case-sensitively.
                var firstLetters = Filter.Split(',');

                AllOptions = AllOptions.Where(x => firstLetters.Contains(x.Text.Substring(0, 1))).ToList();
            }

            Update();
        }

        public void UseSearch(string search)
        {
            Search = search;
            if (!string.IsNullOrEmpty(search))
            {
                // Matches the search text anywhere in Text or Value, ignoring case.
                AllOptions = AllOptions.Where(x => x.Text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 ||
                                                   x.Value.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            }

            Update();
        }

        private void Update()
        {
            var count = AllOptions.Count();
            // Example: Page 2 with 10 items per page takes items 20 to 29. EnableNext is true only
            // when there are more than 30 options.
            Options = AllOptions.Skip(Page * ItemsPerPage).Take(ItemsPerPage).ToList();

            EnableNext = (Page * ItemsPerPage + ItemsPerPage) < count;
        }
    }
}
