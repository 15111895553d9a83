/*
 * Builds a movie record from one raw search result. It copies the scalar fields, converts the
 * certification, release date, runtime and genres, and groups the images. Each image is wrapped as
 * a TmdbImage and bucketed by Id into a TmdbImageSet held in the private ImageSets dictionary.
 * That dictionary is then split by set type into Posters and Backdrops, so GetImageSets must run
 * before GetPosters and GetBackdrops in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GerbilLib
{
	/// <summary>
	///   A class containing extra information not available in the OpenSearchDescription class.
	/// </summary>
	public class TmdbItem
	{
		private Dictionary<string, TmdbImageSet> ImageSets { get; set; }

		#region Public properties

		public int Popularity { get; set; }

		public bool HasTranslation { get; set; }

		public bool IsAdult { get; set; }

		public string Language { get; set; }

		public string OriginalName { get; set; }

		public string Name { get; set; }

		public string AlternativeName { get; set; }

		/// <summary>
		///   Movie or Episode
		/// </summary>
		public string Type { get; set; }

		public int TmdbId { get; set; }

		public string ImdbId { get; set; }

		public Uri Url { get; set; }

		public string Overview { get; set; }

		public int Votes { get; set; }

		public float Rating { get; set; }

		public ContentRating ContentRating { get; set; }

		public DateTime Released { get; set; }

		public int Runtime { get; set; }

		public List<string> Genres { get; set; }

		public List<TmdbImageSet> Posters { get; set; }

		public List<TmdbImageSet> Backdrops { get; set; }

		/// <summary>
		/// Data version
		/// </summary>
		public int Version { get; set; }
      /// <summary>
      /// Datetime from the source data
      /// </summary>
		public DateTime LastModifiedAt { get; set; }

		#endregion Public properties

     /// <summary>
     ///   Initializes a new instance of the <see cref="TmdbItem" /> class.
     /// </summary>
     /// <param name="movie"> The movie. </param>
		public TmdbItem(OpenSearchDescriptionMovie movie)
		{
			Popularity = movie.popularity;
			HasTranslation = movie.translated;
			IsAdult = movie.adult;
			Language = movie.language;
			OriginalName = movie.original_name;
			Name = movie.name;
			AlternativeName = movie.alternative_name;
			Type = movie.type;
			TmdbId = movie.id;
			ImdbId = movie.imdb_id;
			Url = new Uri(movie.url);
			Overview = movie.overview;
			Votes = movie.votes;
			Rating = movie.rating;
			ContentRating = GetMpaaRating(movie.certification);
			// A null or empty release string becomes DateTime.MinValue instead of throwing. A
			// non-empty string that DateTime.Parse cannot read still throws.
			Released = String.IsNullOrEmpty(movie.released) ? DateTime.MinValue : DateTime.Parse(movie.released);
			// A null or empty runtime gives 0. Otherwise the string must be a plain integer, so
			// "120" gives 120 while "120 min" throws.
			Runtime = String.IsNullOrEmpty(movie.runtime) ? 0 : Int32.Parse(movie.runtime);
			Genres = GetGenres(movie.categories);

			ImageSets = GetImageSets(movie.images);
			Posters = GetPosters(ImageSets);
			Backdrops = GetBackdrops(ImageSets);
			Version = movie.version;
			// Unlike Released, there is no empty check here, so a missing timestamp makes
			// construction throw.
			LastModifiedAt = DateTime.Parse(movie.last_modified_at);
		}

		private ContentRating GetMpaaRating(string certification)
		{
			// Matching is exact and case-sensitive, so anything else, including null, maps to
			// Unknown.
			switch (certification)
			{
				case "PG":
					return ContentRating.PG;
				case "PG-13":
					return ContentRating.PG13;
				case "G":
					return ContentRating.G;
				case "NC-17":
					return ContentRating.NC17;
				case "R":
					return ContentRating.R;
				default:
					return ContentRating.Unknown;
			}
		}

		private List<string> GetGenres(OpenSearchDescriptionMovieCategory[] categories)
		{
			var genres = new List<string>();
			// Only categories whose type is exactly "genre" add their name, and duplicate names
			// are kept.
			foreach (var category in categories)
			{
				if (category.type == "genre")
				{
					genres.Add(category.name);
				}
			}
			return genres;
		}

		/// <summary>
		/// The Type of each set comes from the first image seen with that Id, and later images with
		/// the same Id join the set whatever their own type. For example, a poster/original and a
		/// poster/thumb image with Id "a" plus a backdrop/w1280 image with Id "b" yield two sets:
		/// "a" with Original and Thumb filled, and "b" with W1280 filled.
		/// </summary>
		private Dictionary<string, TmdbImageSet> GetImageSets(OpenSearchDescriptionMovieImage[] images)
		{
			var imageSets = new Dictionary<string, TmdbImageSet>();

			foreach (var tmdbImage in images.Select(image => new TmdbImage(image)))
			{
				TmdbImageSet imageSet = null;
				if (imageSets.ContainsKey(tmdbImage.Id))
				{
					imageSet = imageSets[tmdbImage.Id];
				}
				else
				{
					imageSet = new TmdbImageSet(tmdbImage.Id, tmdbImage.Type);
				}

				if (imageSet != null)
				{
					imageSet.Add(tmdbImage);
				}
				// A new set is stored only after it has received its first image, so every set in
				// the dictionary holds at least one image.
				if (!imageSets.ContainsKey(imageSet.Id))
				{
					imageSets.Add(imageSet.Id, imageSet);
				}
			}
			return imageSets;
		}

		/// <summary>
		/// Sets of type Unknown are added to neither Posters nor Backdrops and stay only in
		/// ImageSets.
		/// </summary>
		private List<TmdbImageSet> GetPosters(Dictionary<string, TmdbImageSet> imageSets)
		{
			var posters = new List<TmdbImageSet>();
			foreach (var imageSet in imageSets.Values)
			{
				if (imageSet.Type == TmdbImage.ImageType.Poster)
				{
					posters.Add(imageSet);
				}
			}
			return posters;
		}

		private List<TmdbImageSet> GetBackdrops(Dictionary<string, TmdbImageSet> imageSets)
		{
			var backdrops = new List<TmdbImageSet>();
			foreach (var imageSet in imageSets.Values)
			{
				if (imageSet.Type == TmdbImage.ImageType.Backdrop)
				{
					backdrops.Add(imageSet);
				}
			}
			return backdrops;
		}
	}
}
