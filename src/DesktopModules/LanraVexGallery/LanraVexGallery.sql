-- The gallery's schema (PostgreSQL).
DROP TABLE IF EXISTS lvg_integration, lvg_picture_locale, lvg_picture, lvg_gallery;

CREATE TABLE lvg_gallery (
	galleryid serial PRIMARY KEY,
	portalid int NOT NULL,
	name text NOT NULL
);

-- filename: the picture's file, after which its thumbnails are named; fileurl: the full picture
CREATE TABLE lvg_picture (
	pictureid serial PRIMARY KEY,
	galleryid int NOT NULL REFERENCES lvg_gallery,
	title text NOT NULL DEFAULT '',
	description text NOT NULL DEFAULT '',
	filename text NOT NULL,
	fileurl text NOT NULL,
	mediaurl text,
	sortorder int NOT NULL DEFAULT 0
);

CREATE TABLE lvg_picture_locale (
	pictureid int NOT NULL REFERENCES lvg_picture,
	locale text NOT NULL,
	title text,
	description text,
	PRIMARY KEY (pictureid, locale)
);

-- which gallery a module shows for a blog entry
CREATE TABLE lvg_integration (
	integrationid serial PRIMARY KEY,
	portalid int NOT NULL,
	moduleid int NOT NULL,
	entryid int NOT NULL,
	galleryid int NOT NULL REFERENCES lvg_gallery
);
