/*
 * Builds one row view for each ClientPresentation in a schedule list. Items with a nonzero
 * PresAbsno get the presentation layout, titled from their abstract when one is found. Other items
 * get the break layout plus a speaker line. Both show the start time as HH:mm, with Number on a
 * second line when it is set. convertView is ignored, so every call inflates a new layout.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using JALDANIA.Mobile.Data.Domain;
using Android.Graphics;
using JALDANIA.Mobile.Core;
using JALDANIA.Mobile.Core.Context;
using Android.Views.InputMethods;

namespace JALDANIA.Mobile.Droid
{
	public class ListPresentationAdapter : ArrayAdapter<ClientPresentation>
	{
		/// <summary>
		/// Held only for its LayoutInflater, which GetView uses to build each row.
		/// </summary>
		private Activity context;

		public ListPresentationAdapter (Activity context, IList<ClientPresentation> presentations) : base (context, Resource.Layout.ListDateItem, presentations)
		{
			this.context = context;
		}
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var presentation = GetItem(position); 
			// If a step below throws, the catch keeps what was bound so far and the row still
			// gets a view.
			View view = null;
			try {

				// A PresAbsno of zero means no abstract to look up, so the item is shown with the
				// break layout.
				if(presentation.PresAbsno != 0)
				{
					var abstractt = AbstractManager.GetAbstractByAbsno(presentation.PresAbsno);	
					view = context.LayoutInflater.Inflate (Resource.Layout.ListItemPresentation, null);
					// If the abstract lookup returns null, the presentation's own title is used.
					// Either title is rendered as HTML.
					view.FindViewById<TextView> (Resource.Id.TxtScheduleTitle).TextFormatted = Html.FromHtml(abstractt != null ? abstractt.Title : presentation.Title);
					if(string.IsNullOrEmpty(presentation.Number))
					view.FindViewById<TextView> (Resource.Id.TxtTime).Text = string.Format("{0:HH:mm}", presentation.StartTime);
					else
					view.FindViewById<TextView> (Resource.Id.TxtTime).TextFormatted = Html.FromHtml(string.Format("{0:HH:mm}", presentation.StartTime)+"<br>"+presentation.Number);
				}
				else
				{
					view = context.LayoutInflater.Inflate (Resource.Layout.ListItemPresentationBreak, null);

					view.FindViewById<TextView> (Resource.Id.TxtScheduleTitle).TextFormatted = Html.FromHtml(presentation.Title);
					if(string.IsNullOrEmpty(presentation.Number))
						view.FindViewById<TextView> (Resource.Id.TxtTime).Text = string.Format("{0:HH:mm}", presentation.StartTime);
					else
						view.FindViewById<TextView> (Resource.Id.TxtTime).TextFormatted = Html.FromHtml(string.Format("{0:HH:mm}", presentation.StartTime)+"<br>"+presentation.Number);
					var speaker = ClientDataContext.Instance.getSpeaker(presentation.PresentationId);
					
					// With no speakers, TxtPresenter keeps whatever text the layout gives it.
					if(speaker.Count>0)
					{

						// For example, three speakers give "Presented By A B , C D , E F". The
						// first name needs no separator, so the loop starts at index 1.
						string txtSpeaker="Presented By "+speaker[0].FirstName+ " "+speaker[0].LastName;
						for(int i=1;i<speaker.Count;++i)
						{
							txtSpeaker+= " , ";
							txtSpeaker+=speaker[i].FirstName+ " "+speaker[i].LastName;
						}
                        view.FindViewById<TextView>(Resource.Id.TxtPresenter).TextFormatted = Html.FromHtml(txtSpeaker);

					}
				}
			


			} catch(Exception){
				// If GetAbstractByAbsno throws, view is still null here. The row then gets an
				// unbound break layout.
				if (view == null)
					view = context.LayoutInflater.Inflate (Resource.Layout.ListItemPresentationBreak, null);
			}
			return view;	
		}

	}
}
