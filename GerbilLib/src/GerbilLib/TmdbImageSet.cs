using System.Collections.Generic;

namespace GerbilLib
{
	/// <summary>
	/// One image in several sizes, with one property for each known size.
	/// </summary>
	public class TmdbImageSet
	{
      /// <summary>
      /// Images in this set
      /// </summary>
		public List<TmdbImage> Images { get; set; }
		/// <summary>
		/// Original size image
		/// </summary>
		public TmdbImage Original { get; set; }

		public TmdbImage Mid { get; set; }

		public TmdbImage Cover { get; set; }

		public TmdbImage Thumb { get; set; }

		public TmdbImage Poster { get; set; }

		public TmdbImage W1280 { get; set; }

		public TmdbImage W154 { get; set; }

		public TmdbImage W342 { get; set; }
		/// <summary>
		/// Poster or backdrop
		/// </summary>
		public TmdbImage.ImageType Type { get; set; }
		/// <summary>
		/// Id shared by the images of this set
		/// </summary>
		public string Id { get; set; }

      /// <summary>
      ///   Initializes a new instance of the <see cref="TmdbImageSet" /> class.
      /// </summary>
      /// <param name="id"> The id. </param>
      /// <param name="type"> The type. </param>
		public TmdbImageSet(string id, TmdbImage.ImageType type)
		{
			// Images starts empty, and every size slot stays null until Add fills it.
			Id = id;
			Type = type;
			Images = new List<TmdbImage>();
		}

		/// <summary>
		///   Adds the specified image to a set, the set must be of the same type and Id.
		/// </summary>
		/// <param name="image"> The image. </param>
		public void Add(TmdbImage image)
		{
			// Only images with this set's Id are added; others are left out of Images and the slots.
			if (image.Id != Id)
			{
				return;
			}
			Images.Add(image);
			// A later image of the same size replaces the earlier one in its slot. Unknown sizes
			// fill no slot.
			switch (image.Size)
			{
				case TmdbImage.ImageSize.Original:
					Original = image;
					break;
				case TmdbImage.ImageSize.Mid:
					Mid = image;
					break;
				case TmdbImage.ImageSize.Cover:
					Cover = image;
					break;
				case TmdbImage.ImageSize.Thumb:
					Thumb = image;
					break;
				case TmdbImage.ImageSize.Poster:
					Poster = image;
					break;
				case TmdbImage.ImageSize.w1280:
					W1280 = image;
					break;
				case TmdbImage.ImageSize.w154:
					W154 = image;
					break;
				case TmdbImage.ImageSize.w342:
					W342 = image;
					break;
			}
		}
	}
}
